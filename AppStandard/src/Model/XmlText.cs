using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace AppStandard.Model
{
    /// <summary>
    /// Turns the XML documents of the order server (order, invoice) into strings and back.
    /// </summary>
    internal static class XmlText
    {
        /// <summary>Serializes to an indented UTF-8 document (declaration included).</summary>
        internal static string Write(XmlSerializer serializer, object document)
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
                {
                    serializer.Serialize(writer, document);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        internal static T Read<T>(XmlSerializer serializer, string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
