/*
 * Streams for one fixed file path; OpenWrite uses File.Create, which replaces any existing
 * content.
 */
using System.IO;

namespace DeepL.Persistence
{
    class FileStreamProvider : IStreamProvider
    {
        private readonly string path;

        public FileStreamProvider(string path) => this.path = path;

        public bool Exists => File.Exists(path);

        public Stream OpenRead() => File.OpenRead(path);

        public Stream OpenWrite() => File.Create(path);
    }
}
