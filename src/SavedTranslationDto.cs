/*
 * Settable storage form of a SavedTranslation for LiteDB; by LiteDB convention the Id property
 * becomes the document key.
 */
using System;

namespace DeepL.Persistence.Translations
{
    class SavedTranslationDto
    {
        public Guid Id { get; set; }
        public string SourceLanguage { get; set; }
        public string SourceText { get; set; }
        public string TargetLanguage { get; set; }
        public string TargetText { get; set; }
        public string Payload { get; set; }
    }
}
