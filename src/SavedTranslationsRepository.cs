/*
 * Reads and writes saved translations in the older file format through RepositoryBase, using a
 * stream the factory opens for the saved-translations file path. The entity is a container whose
 * list Translations exposes directly, so callers get the list held by the current Entity.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using DeepL.Models.App;
using DeepL.Models.SavedTranslations;
using DeepL.Persistence;
using DeepL.Utilities.Logging;

namespace DeepL.Persistence.Translations
{
    /// <inheritdoc/>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules",
        "SA1600:ElementsMustBeDocumented",
        Justification = "Reviewed.")]
    class SavedTranslationsRepository : RepositoryBase<SavedTranslationsRepository.SavedTranslations>
    {
        public List<SavedTranslation> Translations => Entity.Translations;
        /// <summary>
        /// Starts as an empty container, so Translations is empty rather than null until Entity is
        /// reassigned.
        /// </summary>
        public override SavedTranslations Entity { get; set; } = new SavedTranslations();

        public SavedTranslationsRepository(IAppSpecificPaths appSpecificPaths, System.Func<string, IStreamProvider> streamProviderFactory, ISerializer serializer, ILogger logger)
            : base(streamProviderFactory(appSpecificPaths.SavedTranslationsFile), serializer, logger)
        {
        }

        internal class SavedTranslations
        {
            public List<SavedTranslation> Translations { get; } = new List<SavedTranslation>();
        }
    }
}
