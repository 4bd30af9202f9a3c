/*
 * Reads and stores the saved-translations window's position and size in the options entity held by
 * the repository. The getters read the configuration on every access rather than caching it, and
 * SetPosition overwrites all four values, nulls included, then saves the whole options entity.
 */
using DeepL.Models.SavedTranslations;
using DeepL.Persistence.Option.Entities;
using System.Diagnostics.CodeAnalysis;

namespace DeepL.Persistence.Translations
{
    /// <inheritdoc />
    [SuppressMessage("StyleCop.CSharp.DocumentationRules",
        "SA1600:ElementsMustBeDocumented",
        Justification = "Reviewed.")]
    public class SavedTranslationsWindowHandling : ISavedTranslationsWindowHandling
    {
        public SavedTranslationsWindowHandling(IRepository<Options> repository) => this.repository = repository;

        private readonly IRepository<Options> repository;
        /// <inheritdoc />
        public double? WindowLeft => repository.Entity.Configuration.SavedTranslationsWindow.WindowLeft;
        /// <inheritdoc />
        public double? WindowTop => repository.Entity.Configuration.SavedTranslationsWindow.WindowTop;
        /// <inheritdoc />
        public double? WindowHeight => repository.Entity.Configuration.SavedTranslationsWindow.WindowHeight;
        /// <inheritdoc />
        public double? WindowWidth => repository.Entity.Configuration.SavedTranslationsWindow.WindowWidth;

        /// <inheritdoc />
        public void SetPosition(double? left, double? top, double? width, double? height)
        {
            // All four values are written before the single Save call, so the position and size
            // are persisted together.
            var configuration = repository.Entity.Configuration.SavedTranslationsWindow;
            configuration.WindowLeft = left;
            configuration.WindowTop = top;
            configuration.WindowWidth = width;
            configuration.WindowHeight = height;
            repository.Save();
        }
    }
}
