/*
 * Gives a typed list an XML round trip. Subclasses supply the element factory and the child
 * element name. Reading registers one processor that turns each such child into an item, and
 * writing wraps every item, in list order, in an element named ElementName.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace lanriZo.DataHawk.API.Model
{
    /// <summary>
    /// A list of script elements saved as one element whose children are the items.
    /// </summary>
    public abstract class ScriptElementCollection<T> : List<T>, IXmlSerializable
        where T : ScriptElement
    {
        protected ScriptElementCollection(IDataHawkHost host, string elementName)
        {
            Host = host;
            ElementName = elementName;
        }

        public string ElementName { get; private set; }

        protected IDataHawkHost Host { get; private set; }

        protected abstract T CreateElement();

        protected abstract string ChildElementName { get; }

        /// <summary>
        /// Each child named ChildElementName becomes a new item, added before it is read.
        /// </summary>
        protected virtual void ReadElementContent(XmlDataReader reader)
        {
            // Subclasses overriding this can add processors for other children; CreateElement is
            // called once per matching child.
            reader.AddElementProcessor(ChildElementName, r =>
                                                             {
                                                                 var item = CreateElement();
                                                                 this.Add(item);
                                                                 item.ReadXml(r);
                                                             });
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            var rdr = new XmlDataReader(reader);
            // Processors are registered before Read runs over the element.
            ReadElementContent(rdr);
            rdr.Read();
            rdr.Close();
        }

        public void WriteXml(XmlWriter writer)
        {
            // An empty collection still writes its element, with no children.
            writer.WriteStartElement(ElementName);
            foreach (var item in this)
            {
                item.WriteXml(writer);
            }
            writer.WriteEndElement();
        }
    }
}
