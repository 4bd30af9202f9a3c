namespace DeepL.Models.App
{
    /// <summary>
    /// Handed in by the application.
    /// </summary>
    public interface IAppSpecificPaths
    {
        string SavedTranslationsDatabaseFile { get; }
        string SavedTranslationsFile { get; }
        string OptionsFile { get; }
    }
}
