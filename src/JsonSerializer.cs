/*
 * Implements ISerializer with Newtonsoft.Json default settings, reusing one serializer for every
 * call.
 */
using Newtonsoft.Json;
using System.IO;

namespace DeepL.Persistence
{
    class JsonSerializer : ISerializer
    {
        private readonly Newtonsoft.Json.JsonSerializer serializer = Newtonsoft.Json.JsonSerializer.CreateDefault();

        public T Deserialize<T>(Stream stream)
        {
            // Disposing the reader also closes the caller's stream.
            using var reader = new JsonTextReader(new StreamReader(stream));
            return serializer.Deserialize<T>(reader);
        }

        public void Serialize<T>(T value, Stream stream)
        {
            // Disposing the writer flushes the JSON into the stream and closes it.
            using var writer = new StreamWriter(stream);
            serializer.Serialize(writer, value);
        }
    }
}
