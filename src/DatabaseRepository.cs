/*
 * Stores models as documents of one LiteDB collection named after TDto, with subclasses supplying
 * the mapping and the document key.
 */
using DeepL.Utilities.Logging;
using LiteDB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DeepL.Persistence
{
    /// <summary>
    /// Keeps the models as TDto entries of one LiteDB collection. The file is opened by the first
    /// Open and closed on Dispose.
    /// </summary>
    abstract class DatabaseRepository<TDto, TModel> : IDatabaseRepository<TModel>, IDisposable
    {
        private readonly string databaseFile;
        private LiteDatabase database;

        protected DatabaseRepository(string databaseFile, ILogger logger) => this.databaseFile = databaseFile;

        /// <summary>
        /// database stays null until Open, so Open must come before every other operation.
        /// </summary>
        private ILiteCollection<TDto> Collection => database.GetCollection<TDto>();

        public void Open()
        {
            // Repeated Open calls keep the first database, but OnAfterOpenDatabase runs each time.
            database ??= new LiteDatabase(databaseFile);
            OnAfterOpenDatabase();
        }

        protected virtual void OnAfterOpenDatabase()
        {
        }

        /// <summary>
        /// ToList reads every document now, so later inserts or deletes do not change the returned
        /// sequence.
        /// </summary>
        public IEnumerable<TModel> SelectAll() => Collection.FindAll().Select(ToModel).ToList();

        public void Insert(TModel model) => Collection.Insert(ToDto(model));

        public void Update(TModel model) => Collection.Update(ToDto(model));

        /// <summary>
        /// Only the key is needed: the model is mapped to a document just so GetId can read its id.
        /// </summary>
        public void Delete(TModel model) => Collection.Delete(GetId(ToDto(model)));

        public void DeleteAll() => Collection.DeleteAll();

        public void Dispose() => database?.Dispose();

        protected abstract TDto ToDto(TModel model);

        protected abstract TModel ToModel(TDto dto);

        protected abstract BsonValue GetId(TDto dto);
    }
}
