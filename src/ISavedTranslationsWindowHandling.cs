/*
 * Saved-translations window position; null means none stored, and SetPosition persists all four
 * values.
 */
namespace DeepL.Models.SavedTranslations
{
    public interface ISavedTranslationsWindowHandling
    {
        double? WindowLeft { get; }
        double? WindowTop { get; }
        double? WindowHeight { get; }
        double? WindowWidth { get; }
        void SetPosition(double? left, double? top, double? width, double? height);
    }
}
