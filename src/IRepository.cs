/*
 * One in-memory entity that Load fills from storage and Save writes.
 */
namespace DeepL.Persistence
{
    public interface IRepository<T>
    {
        T Entity { get; set; }
        void Load();
        void Save();
    }
}
