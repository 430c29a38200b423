using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PokerProfile.Data
{
    /// <summary>
    /// Deep copies of profile objects, made by writing them to XML and reading them back.
    /// </summary>
    internal static class XmlCopy
    {
        internal static T Copy<T>(T value)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            // Entitized line breaks keep CR LF pairs in texts, as a saved profile does.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.NewLineHandling = NewLineHandling.Entitize;

            using (MemoryStream stream = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    serializer.Serialize(writer, value);
                }
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }
    }
}
