/*
 * Empty message; the tests expect one per refused save.
 */
namespace DeepL.Models.Messages.SavedTranslations
{
    public class SavedTranslationsFull
    {
    }
}
