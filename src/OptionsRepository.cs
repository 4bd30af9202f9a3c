/*
 * Binds the options file to the JSON repository base: the injected factory turns OptionsFile into
 * a stream provider, and Entity begins as fresh Options, so defaults show while no file exists.
 */
using DeepL.Models.App;
using DeepL.Persistence.Option.Entities;
using DeepL.Utilities.Logging;
using System;

namespace DeepL.Persistence.Option
{
    class OptionsRepository : RepositoryBase<Options>
    {
        public OptionsRepository(IAppSpecificPaths appSpecificPaths, Func<string, IStreamProvider> streamProviderFactory, ISerializer serializer, ILogger logger)
            : base(streamProviderFactory(appSpecificPaths.OptionsFile), serializer, logger)
        {
        }

        public override Options Entity { get; set; } = new Options();
    }
}
