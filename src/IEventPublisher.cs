namespace DeepL.Utilities.Events
{
    /// <summary>
    /// Handed in by the application.
    /// </summary>
    public interface IEventPublisher
    {
        void Publish<TMessage>(TMessage message);
    }
}
