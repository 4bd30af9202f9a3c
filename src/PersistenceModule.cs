/*
 * Registers the persistence types with Autofac; the serializer, database repository, handling and
 * options repository are shared per container, the rest built per resolve.
 */
using Autofac;
using DeepL.Models.SavedTranslations;
using DeepL.Persistence.Option;
using DeepL.Persistence.Option.Entities;
using DeepL.Persistence.Translations;

namespace DeepL.Persistence
{
    /// <summary>
    /// The application registers its IAppSpecificPaths, ILogger and IEventPublisher beside this
    /// module.
    /// </summary>
    public class PersistenceModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<JsonSerializer>().As<ISerializer>().SingleInstance();
            // Not shared: each Func<string, IStreamProvider> call builds a provider for the path
            // it is given.
            builder.RegisterType<FileStreamProvider>().As<IStreamProvider>();
            builder.RegisterType<SavedTranslationsRepository>();
            // Shared, so the whole container works through one instance of the database
            // repository.
            builder.RegisterType<SavedTranslationsDatabaseRepository>().As<IDatabaseRepository<SavedTranslation>>().SingleInstance();
            builder.RegisterType<SavedTranslationsHandling>().As<ISavedTranslationsHandling>().SingleInstance();
            builder.RegisterType<OptionsRepository>().As<IRepository<Options>>().SingleInstance()
                .OnActivated(e => e.Instance.Load());
            builder.RegisterType<SavedTranslationsWindowHandling>().As<ISavedTranslationsWindowHandling>();
        }
    }
}
