/*
 * Model-level store operations; DatabaseRepository implements them and needs Open before the rest.
 */
using System.Collections.Generic;

namespace DeepL.Persistence
{
    interface IDatabaseRepository<TModel>
    {
        void Open();
        IEnumerable<TModel> SelectAll();
        void Insert(TModel model);
        void Update(TModel model);
        void Delete(TModel model);
        void DeleteAll();
    }
}
