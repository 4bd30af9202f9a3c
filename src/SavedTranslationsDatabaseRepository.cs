/*
 * Stores saved translations in a local database file through the DatabaseRepository base,
 * converting between SavedTranslation models and SavedTranslationDto records. Whenever the
 * database-opened hook runs, translations still held in the older file-based repository are copied
 * in with fresh ids and that file is removed, so the migration only happens while the old file
 * exists. Migration failures are logged and leave the old file in place.
 */
using DeepL.Models.App;
using DeepL.Models.SavedTranslations;
using DeepL.Utilities.Logging;
using LiteDB;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace DeepL.Persistence.Translations
{
    [SuppressMessage("StyleCop.CSharp.DocumentationRules",
        "SA1600:ElementsMustBeDocumented",
        Justification = "Reviewed.")]
    class SavedTranslationsDatabaseRepository: DatabaseRepository<SavedTranslationDto,SavedTranslation>
    {
        private readonly IAppSpecificPaths appSpecificPaths;

        private readonly ILogger logger;
        private readonly SavedTranslationsRepository oldRepository;
        /// <summary>
        /// The base receives the database file path; the old repository is kept only for the
        /// migration.
        /// </summary>
        public SavedTranslationsDatabaseRepository(IAppSpecificPaths appSpecificPaths, SavedTranslationsRepository oldRepository , ILogger logger) :
            base(appSpecificPaths.SavedTranslationsDatabaseFile, logger)
        {
            this.appSpecificPaths = appSpecificPaths;
            this.logger = logger;
            this.oldRepository = oldRepository;
        }

        protected override SavedTranslationDto ToDto(SavedTranslation model)
        {

            return new SavedTranslationDto
            {
                Id = model.Id,
                SourceLanguage = model.SourceLanguage,
                SourceText = model.SourceText,
                TargetLanguage = model.TargetLanguage,
                TargetText = model.TargetText,
                Payload = model.Payload
            };
        }

        protected override SavedTranslation ToModel(SavedTranslationDto dto)
            => new SavedTranslation(dto.Id, dto.SourceLanguage, dto.SourceText, dto.TargetLanguage, dto.TargetText, dto.Payload);
        /// <summary>
        /// The DTO's Guid Id serves as the database key.
        /// </summary>
        protected override BsonValue GetId(SavedTranslationDto dto) => new BsonValue(dto.Id);
        protected override void OnAfterOpenDatabase()
        {
            MigrateFromOldRepository();
        }
        /// <summary>
        /// Migrates the old file from the data directory to the local database file
        /// </summary>
        private void MigrateFromOldRepository()
        {
            //migrate the saved translations if possible

            try
            {
                // Once the old file has been deleted this check fails, so later opens do not
                // import the same entries again.
                if (System.IO.File.Exists(appSpecificPaths.SavedTranslationsFile))
                {
                    oldRepository.Load();
                    foreach (var isolatedStorageSavedTranslation in oldRepository.Translations)
                    {
                        // Each migrated entry gets a new Guid rather than any id from the old
                        // file.
                        Insert(new SavedTranslation(Guid.NewGuid(), isolatedStorageSavedTranslation.SourceLanguage,
                            isolatedStorageSavedTranslation.SourceText,
                            isolatedStorageSavedTranslation.TargetLanguage,
                            isolatedStorageSavedTranslation.TargetText, isolatedStorageSavedTranslation.Payload));
                    }
                    // The file is removed only after every entry was inserted; if any step throws,
                    // the file stays and the catch below logs the error instead of propagating it.
                    System.IO.File.Delete(appSpecificPaths.SavedTranslationsFile);
                }
            }
            catch (Exception e)
            {
                logger.Error("Exception during migrating saved translations to local database: {Exception}", e);
            }
        }
    }

}
