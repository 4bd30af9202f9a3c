/*
 * What the application uses; the tests expect Save to put entries first and refuse them past
 * limits, and CurrentByteCount to sum EstimateSizeInBytes.
 */
using System;
using System.Collections.Generic;

namespace DeepL.Models.SavedTranslations
{
    public interface ISavedTranslationsHandling
    {
        IList<SavedTranslation> SavedTranslations { get; }
        IObservable<SavedTranslation> ObserveSaves { get; }
        int MaximumByteCount { get; }
        int MaximumSaveCount { get; }
        int CurrentByteCount { get; }
        void Load();
        bool Save(SavedTranslation translation);
        bool Delete(SavedTranslation translationToDelete);
        bool DeleteAll();
    }
}
