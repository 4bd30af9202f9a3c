/*
 * Runs the persistence module against a folder named on the command line. It wires console
 * versions of the logger and publisher, moves the saved-translations window, loads the stored
 * entries, saves one entry per group of four arguments and prints the list with its byte total.
 */
using Autofac;
using DeepL.Models.App;
using DeepL.Models.SavedTranslations;
using DeepL.Persistence;
using DeepL.Utilities.Events;
using DeepL.Utilities.Logging;
using System;
using System.IO;

// Usage: dotnet run --project example -- <folder> [<source language> <source text> <target language> <target text>]...
var builder = new ContainerBuilder();
// GetFullPath anchors a relative folder argument to the current directory before the three file
// paths are joined onto it.
builder.RegisterInstance(new FolderPaths(Path.GetFullPath(args[0]))).As<IAppSpecificPaths>();
builder.RegisterType<ConsoleLogger>().As<ILogger>();
builder.RegisterType<ConsolePublisher>().As<IEventPublisher>();
builder.RegisterModule<PersistenceModule>();
using var container = builder.Build();

var window = container.Resolve<ISavedTranslationsWindowHandling>();
Console.WriteLine($"Window: left {window.WindowLeft}, top {window.WindowTop}, width {window.WindowWidth}, height {window.WindowHeight}");
// The window tests show SetPosition is kept in the options file, so a later run on the same folder
// prints these four values.
window.SetPosition(100, 50, 640, 480);

var handling = container.Resolve<ISavedTranslationsHandling>();
handling.Load();
// Subscribed before the loop so every accepted save is printed.
handling.ObserveSaves.Subscribe(saved => Console.WriteLine($"Saved {saved.Id}"));
// Takes four arguments per entry starting at index 1; with seven arguments only indexes 1 to 4
// form an entry and the last two are dropped.
for (var i = 1; i + 3 < args.Length; i += 4)
{
    handling.Save(new SavedTranslation(Guid.NewGuid(), args[i], args[i + 1], args[i + 2], args[i + 3], null));
}

foreach (var saved in handling.SavedTranslations)
{
    Console.WriteLine($"{saved.Id} {saved.SourceLanguage}: {saved.SourceText} -> {saved.TargetLanguage}: {saved.TargetText}");
}

// One entry EN, Hello, DE, Hallo with no payload counts 2 × 14 characters = 28 bytes.
Console.WriteLine($"{handling.SavedTranslations.Count} saved, {handling.CurrentByteCount} bytes");

class FolderPaths : IAppSpecificPaths
{
    private readonly string folder;

    public FolderPaths(string folder) => this.folder = folder;

    public string SavedTranslationsDatabaseFile => Path.Combine(folder, "SavedTranslations.db");
    public string SavedTranslationsFile => Path.Combine(folder, "SavedTranslations.json");
    public string OptionsFile => Path.Combine(folder, "Options.json");
}

class ConsoleLogger : ILogger
{
    public void Warning(string messageTemplate, params object[] propertyValues) => Console.WriteLine($"Warning: {messageTemplate} {string.Join(", ", propertyValues)}");
    public void Error(string messageTemplate, params object[] propertyValues) => Console.WriteLine($"Error: {messageTemplate} {string.Join(", ", propertyValues)}");
}

class ConsolePublisher : IEventPublisher
{
    public void Publish<TMessage>(TMessage message) => Console.WriteLine($"Event: {typeof(TMessage).Name}");
}
