/*
 * Existence check plus read and write streams for one stored file.
 */
using System.IO;

namespace DeepL.Persistence
{
    interface IStreamProvider
    {
        bool Exists { get; }
        Stream OpenRead();
        Stream OpenWrite();
    }
}
