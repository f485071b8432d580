using System.IO;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Imagine.Business.Model.Tests
{
    /// <summary>
    /// Writes a message with one of the two serializers that carry the model and reads it back.
    /// </summary>
    internal static class Wire
    {
        /// <summary>
        /// Returns a new graph read from the bytes, so callers compare values, never references.
        /// </summary>
        public static T RoundTrip<T>(T value, bool xmlSerializer)
        {
            using (var stream = new MemoryStream())
            {
                if (xmlSerializer)
                {
                    // The serializer is built for the static type T. Derived values inside the
                    // graph are what the tests check with IsType.
                    var serializer = new XmlSerializer(typeof(T));
                    serializer.Serialize(stream, value);
                    // Rewind so that reading starts at the beginning of what was just written.
                    stream.Position = 0;
                    return (T)serializer.Deserialize(stream);
                }
                var contract = new DataContractSerializer(typeof(T));
                contract.WriteObject(stream, value);
                // Same rewind for the DataContractSerializer path.
                stream.Position = 0;
                return (T)contract.ReadObject(stream);
            }
        }
    }
}
