/*
 * Keeps an in-memory list of saved translations, newest first, in step with the database
 * repository, and tracks their estimated total size. Load must run first to open the database and
 * fill the list; Save, Delete and DeleteAll then change the database and the list together. New
 * saves are refused when there are already 100 entries or the byte limit would be exceeded, and
 * outcomes are reported through the event publisher, the log or the ObserveSaves stream.
 */
using DeepL.Models.App;
using DeepL.Models.Messages.SavedTranslations;
using DeepL.Models.SavedTranslations;
using DeepL.Utilities.Events;
using DeepL.Utilities.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace DeepL.Persistence.Translations
{
    /// <inheritdoc />
    [SuppressMessage("StyleCop.CSharp.DocumentationRules",
        "SA1600:ElementsMustBeDocumented",
        Justification = "Reviewed.")]
    class SavedTranslationsHandling : ISavedTranslationsHandling
    {
        private readonly IDatabaseRepository<SavedTranslation> savedTranslationsDatabase;
        private readonly ILogger logger;
        private readonly IEventPublisher eventPublisher;

        public SavedTranslationsHandling(IDatabaseRepository<SavedTranslation> savedTranslationsDatabase, IEventPublisher eventPublisher, ILogger logger)
        {
            this.savedTranslationsDatabase = savedTranslationsDatabase;
            this.logger = logger;
            this.eventPublisher = eventPublisher;
        }
        public IList<SavedTranslation> SavedTranslations { get; } = new List<SavedTranslation>();
        readonly Subject<SavedTranslation> saves = new Subject<SavedTranslation>();
        /// <summary>
        /// Exposes the subject read-only, so subscribers can receive saves but cannot push values
        /// into it.
        /// </summary>
        public IObservable<SavedTranslation> ObserveSaves => saves.AsObservable();

        /// <summary>
        /// 104_857_600 bytes is 100 × 1024 × 1024, that is 100 MiB of estimated size.
        /// </summary>
        public int MaximumByteCount => 104_857_600;
        public int MaximumSaveCount => 100;
        public int CurrentByteCount { get; private set; }

        public void Load()
        {
            // Resetting first keeps CurrentByteCount equal to the sum over the list; if opening or
            // reading throws, the warning is logged and the list keeps whatever was added before
            // the failure.
            SavedTranslations.Clear();
            CurrentByteCount = 0;

            try
            {
                savedTranslationsDatabase.Open();
                foreach (var savedTranslation in savedTranslationsDatabase.SelectAll())
                {
                    SavedTranslations.Add(savedTranslation);
                    CurrentByteCount += savedTranslation.EstimateSizeInBytes();
                }
            }
            catch (Exception e)
            {
                logger.Warning("Could not load translations: {Exception}", e);
            }
        }

        public bool Save(SavedTranslation translation)
        {
            try
            {

                var byteSize = translation.EstimateSizeInBytes();

                // Membership uses SavedTranslation equality, and only new entries face the limits,
                // so updating an existing one succeeds even if it pushes the total past the
                // maximum. Example: with 100 entries stored, a new translation publishes
                // SavedTranslationsFull and returns false.
                if (!SavedTranslations.Contains(translation))
                {
                    if (CurrentByteCount + byteSize > MaximumByteCount || SavedTranslations.Count >= MaximumSaveCount)
                    {
                        eventPublisher.Publish(new SavedTranslationsFull());
                        return false;
                    }
                }

                //If the translation already exists in the list of saved translations, update the save entry
                if (SavedTranslations.Contains(translation))
                {
                    savedTranslationsDatabase.Update(translation);
                    // Moving the entry to index 0 keeps the most recently saved first; the byte
                    // count swaps the stored entry's size for the new one.
                    CurrentByteCount += byteSize - SavedTranslations.First(saved => saved.Equals(translation)).EstimateSizeInBytes();
                    // First must read the stored entry's size before Remove takes it out; with a
                    // total of 1000, a stored size of 200 and a new size of 300, the total becomes
                    // 1100.
                    SavedTranslations.Remove(translation);

                    SavedTranslations.Insert(0, translation);
                }
                else
                {
                    savedTranslationsDatabase.Insert(translation);
                    SavedTranslations.Insert(0, translation);
                    CurrentByteCount += byteSize;
                }

                // Subscribers and the published event are notified only after the database write
                // and the list change.
                saves.OnNext(translation);
                eventPublisher.Publish(new SavedTranslationsSave());
                return true;


            }
            catch (Exception e)
            {
                // Any exception from estimating, writing or notifying publishes
                // SavedTranslationsError and returns false instead of propagating.
                eventPublisher.Publish(new SavedTranslationsError());
               logger.Warning("Could not save translation: {Exception}", e);
                
                return false;
            }
        }

        public bool Delete(SavedTranslation translationToDelete)
        {

            try
            {
                // The database delete runs first, so if it throws the list and count stay
                // untouched; the result reports only whether the entry was in the list.
                savedTranslationsDatabase.Delete(translationToDelete);


                var removed = SavedTranslations.Remove(translationToDelete);
                if (removed)
                {
                    CurrentByteCount -= translationToDelete.EstimateSizeInBytes();
                }
                return removed;
            }
            catch (Exception e)
            {
               logger.Warning("Could not delete translation: {Exception}", e);
                return false;
            }

        }

        public bool DeleteAll()
        {
            try
            {
                // An empty list returns false without touching the database.
                if (SavedTranslations.Any())
                {
                    savedTranslationsDatabase.DeleteAll();
                    SavedTranslations.Clear();
                    CurrentByteCount = 0;

                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                logger.Warning("Could not delete all translations: {Exception}", e);
                return false;
            }
        }
    }
}
