/*
 * Stores string pairs and writes them inside the element the serializer has already opened, one
 * item element per pair, then reads the same shape back.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Imagine.Common.Util
{
    /// <summary>
    /// A string-to-string dictionary that XmlSerializer and DataContractSerializer both write and read,
    /// as a list of item elements with key and value attributes.
    /// </summary>
    public class SerializableDictionary : Dictionary<string, string>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Read this before ReadStartElement moves on: an empty element such as <d/> has no end
            // tag, so ReadEndElement would fail on it.
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (empty)
            {
                return;
            }
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                // Add throws on a key that was already read, and on an item that has no key
                // attribute.
                Add(reader.GetAttribute("key"), reader.GetAttribute("value"));
                reader.Skip();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (var pair in this)
            {
                writer.WriteStartElement("item");
                writer.WriteAttributeString("key", pair.Key);
                writer.WriteAttributeString("value", pair.Value);
                writer.WriteEndElement();
            }
        }
    }
}
