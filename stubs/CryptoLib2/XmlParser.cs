// Stand-in for LordaLia.CryptoLib2.Asfpd.Canonicals2.XmlParser (a library of another product that
// can't be had): reads and writes the classes it is given as XML with XmlSerializer (an XmlDocument is
// read as is), optionally validating against a schema set while reading, and writes no xsi/xsd
// namespace declarations.
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace LordaLia.CryptoLib2.Asfpd.Canonicals2
{
    /// <summary>Not static: LordaLia.CryptoDoc.Gu27.XmlParser derives from it to offer the same methods.</summary>
    public class XmlParser
    {
        public static T Deserialize<T>(byte[] bytes)
        {
            return Deserialize<T>(bytes, null);
        }

        /// <summary>With schemas, the XML is validated while it is read; a validation error throws.</summary>
        public static T Deserialize<T>(byte[] bytes, XmlSchemaSet schemas)
        {
            using (var stream = new MemoryStream(bytes))
                return Deserialize<T>(stream, schemas);
        }

        /// <summary>With a handler, validation errors and warnings (such as "no matching schema") go to it instead of throwing.</summary>
        public static T Deserialize<T>(byte[] bytes, XmlSchemaSet schemas, ValidationEventHandler handler)
        {
            using (var stream = new MemoryStream(bytes))
            using (XmlReader reader = XmlReader.Create(stream, ReaderSettings(schemas, handler)))
                return Read<T>(reader);
        }

        public static T Deserialize<T>(Stream input, XmlSchemaSet schemas)
        {
            using (XmlReader reader = XmlReader.Create(input, ReaderSettings(schemas, null)))
                return Read<T>(reader);
        }

        public static T Deserialize<T>(TextReader input, XmlSchemaSet schemas)
        {
            using (XmlReader reader = XmlReader.Create(input, ReaderSettings(schemas, null)))
                return Read<T>(reader);
        }

        public static T Parse<T>(string xml, XmlSchemaSet schemas)
        {
            using (var text = new StringReader(xml))
                return Deserialize<T>(text, schemas);
        }

        /// <summary>Reads the file path; a handler is used as in Deserialize.</summary>
        public static T Load<T>(string path, XmlSchemaSet schemas, ValidationEventHandler handler = null)
        {
            using (XmlReader reader = XmlReader.Create(path, ReaderSettings(schemas, handler)))
                return Read<T>(reader);
        }

        public static XmlDocument ToXml(object item)
        {
            var document = new XmlDocument();
            document.LoadXml(ToString(item, false));
            return document;
        }

        public static string ToString(object item)
        {
            return ToString(item, false);
        }

        public static string ToString(object item, bool addXmlHeader)
        {
            using (var text = new StringWriter())
            {
                Serialize(item, text, addXmlHeader);
                return text.ToString();
            }
        }

        public static void Save(object item, string path, Encoding encoding)
        {
            using (FileStream file = File.Create(path))
                Serialize(item, file, encoding);
        }

        public static byte[] Serialize(object item, Encoding encoding)
        {
            using (var stream = new MemoryStream())
            {
                Serialize(item, stream, encoding);
                return stream.ToArray();
            }
        }

        public static void Serialize(object item, Stream output, Encoding encoding)
        {
            using (XmlWriter writer = XmlWriter.Create(output, new XmlWriterSettings { Encoding = encoding }))
                Serialize(item, writer);
        }

        public static void Serialize(object item, TextWriter output, bool addXmlHeader)
        {
            using (XmlWriter writer = XmlWriter.Create(output, new XmlWriterSettings { OmitXmlDeclaration = !addXmlHeader }))
                Serialize(item, writer);
        }

        public static void Serialize(object item, XmlWriter output)
        {
            var node = item as XmlNode;
            if (node != null)
            {
                node.WriteTo(output);
                return;
            }
            var namespaces = new XmlSerializerNamespaces();
            namespaces.Add("", "");
            new XmlSerializer(item.GetType()).Serialize(output, item, namespaces);
        }

        static XmlReaderSettings ReaderSettings(XmlSchemaSet schemas, ValidationEventHandler handler)
        {
            var settings = new XmlReaderSettings();
            if (schemas != null)
            {
                settings.ValidationType = ValidationType.Schema;
                settings.Schemas = schemas;
                if (handler != null)
                {
                    settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                    settings.ValidationEventHandler += handler;
                }
            }
            return settings;
        }

        static T Read<T>(XmlReader reader)
        {
            if (typeof(T) == typeof(XmlDocument))
            {
                var document = new XmlDocument();
                document.Load(reader);
                return (T)(object)document;
            }
            return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }
}
