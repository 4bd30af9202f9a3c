namespace DeepL.Utilities.Logging
{
    /// <summary>
    /// Handed in by the application.
    /// </summary>
    public interface ILogger
    {
        void Warning(string messageTemplate, params object[] propertyValues);
        void Error(string messageTemplate, params object[] propertyValues);
    }
}
