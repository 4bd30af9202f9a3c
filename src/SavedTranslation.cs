using System;
using System.Linq;

namespace DeepL.Models.SavedTranslations
{
    /// <summary>
    /// Two entries with the same Id are equal, so an edited entry is found by its Id.
    /// </summary>
    public class SavedTranslation
    {
        public SavedTranslation(Guid id, string sourceLanguage, string sourceText, string targetLanguage, string targetText, string payload)
        {
            this.Id = id;
            this.SourceLanguage = sourceLanguage;
            this.SourceText = sourceText;
            this.TargetLanguage = targetLanguage;
            this.TargetText = targetText;
            this.Payload = payload;
        }

        public Guid Id { get; }
        public string SourceLanguage { get; }
        public string SourceText { get; }
        public string TargetLanguage { get; }
        public string TargetText { get; }
        public string Payload { get; }

        /// <summary>
        /// Two bytes for each character of the five strings.
        /// </summary>
        public int EstimateSizeInBytes()
            => 2 * new[] { SourceLanguage, SourceText, TargetLanguage, TargetText, Payload }.Sum(text => text?.Length ?? 0);

        public override bool Equals(object obj) => obj is SavedTranslation other && other.Id == Id;

        public override int GetHashCode() => Id.GetHashCode();
    }
}
