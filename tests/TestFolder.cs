using Autofac;
using DeepL.Models.App;
using DeepL.Models.SavedTranslations;
using DeepL.Persistence;
using DeepL.Utilities.Events;
using DeepL.Utilities.Logging;

namespace Persistence.Tests;

/// <summary>
/// A temporary folder and the application's part: paths into it, a logger and a publisher that
/// record what they get. Restart builds a new container on the same folder, as the next run of
/// the application would.
/// </summary>
public abstract class TestFolder : IAppSpecificPaths, ILogger, IEventPublisher, IDisposable
{
    private readonly string path = Directory.CreateTempSubdirectory().FullName;
    private IContainer container;

    public string SavedTranslationsDatabaseFile => Path.Combine(path, "SavedTranslations.db");
    public string SavedTranslationsFile => Path.Combine(path, "SavedTranslations.json");
    public string OptionsFile => Path.Combine(path, "Options.json");
    public List<object> Published { get; } = new();
    public List<string> Errors { get; } = new();

    public void Warning(string messageTemplate, params object[] propertyValues)
    {
    }

    public void Error(string messageTemplate, params object[] propertyValues) => Errors.Add(messageTemplate);

    public void Publish<TMessage>(TMessage message) => Published.Add(message);

    public static SavedTranslation Entry(string text) => new(Guid.NewGuid(), "EN", text, "DE", text, null);

    public T Restart<T>()
    {
        container?.Dispose();
        var builder = new ContainerBuilder();
        builder.RegisterInstance(this).As<IAppSpecificPaths>().As<ILogger>().As<IEventPublisher>().ExternallyOwned();
        builder.RegisterModule<PersistenceModule>();
        container = builder.Build();
        return container.Resolve<T>();
    }

    public ISavedTranslationsHandling Loaded()
    {
        var handling = Restart<ISavedTranslationsHandling>();
        handling.Load();
        return handling;
    }

    public void Dispose()
    {
        container?.Dispose();
        Directory.Delete(path, true);
    }
}
