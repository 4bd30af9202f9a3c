using DeepL.Utilities.Logging;

namespace DeepL.Persistence
{
    /// <summary>
    /// Load keeps the default Entity while there is no stored file, and throws when the file
    /// cannot be read.
    /// </summary>
    abstract class RepositoryBase<T> : IRepository<T>
    {
        private readonly IStreamProvider streamProvider;
        private readonly ISerializer serializer;

        protected RepositoryBase(IStreamProvider streamProvider, ISerializer serializer, ILogger logger)
        {
            this.streamProvider = streamProvider;
            this.serializer = serializer;
        }

        public abstract T Entity { get; set; }

        public void Load()
        {
            if (streamProvider.Exists)
            {
                using var stream = streamProvider.OpenRead();
                Entity = serializer.Deserialize<T>(stream);
            }
        }

        public void Save()
        {
            using var stream = streamProvider.OpenWrite();
            serializer.Serialize(Entity, stream);
        }
    }
}
