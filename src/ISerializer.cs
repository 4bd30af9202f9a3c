/*
 * Reads and writes objects of any type through streams.
 */
using System.IO;

namespace DeepL.Persistence
{
    interface ISerializer
    {
        T Deserialize<T>(Stream stream);
        void Serialize<T>(T value, Stream stream);
    }
}
