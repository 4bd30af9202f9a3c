/*
 * Options section keeping the saved-translations window position, present by default.
 */
namespace DeepL.Persistence.Option.Entities
{
    public class Configuration
    {
        public WindowConfiguration SavedTranslationsWindow { get; set; } = new WindowConfiguration();
    }
}
