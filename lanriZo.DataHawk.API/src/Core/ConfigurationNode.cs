/*
 * Holds a generic XML element tree as lists of attributes and child Node objects, and round-trips
 * it through IXmlSerializable. ReadXml collects the attributes of the current start tag and then
 * builds one Node per child element. Each Node reads its own element recursively through this same
 * method. WriteXml emits only the attributes and children, so the enclosing start and end tags
 * come from whoever writes the element, such as Node.WriteXml or an XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

namespace lanriZo.DataHawk.API.Core
{
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Attributes={Attributes.Count} Nodes={Nodes.Count}")]
    public class ConfigurationNode : IXmlSerializable
    {

        /// <summary>
        /// Both lists are created here, so Node's reader constructor can fill them, and only this
        /// class can replace them because the setters are private.
        /// </summary>
        public ConfigurationNode()
        {
            this.Attributes = new List<Attribute>();
            this.Nodes = new List<Node>();
        }
        public List<Attribute> Attributes { get; private set; }
        public List<Node> Nodes { get; private set; }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public virtual void ReadXml(XmlReader reader)
        {
            // Read on the start tag; on an attribute it is always false.
            var isEmpty = reader.IsEmptyElement;

            while (reader.MoveToNextAttribute())
            {
                var attr = new Attribute(reader);
                this.Attributes.Add(attr);
            }

            reader.Read();
            if (isEmpty)
                return;

            // Each child element becomes a Node, which reads its whole element, so the loop
            // resumes at the next sibling; the end tag is consumed last.
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                var node = new Node(reader);
                this.Nodes.Add(node);
            }
            reader.ReadEndElement();
        }


        public virtual void WriteXml(XmlWriter writer)
        {
            if (this.Attributes != null && this.Attributes.Count > 0)
            {
                foreach (var attr in this.Attributes)
                {
                    attr.WriteXml(writer);
                }
            }
            if (this.Nodes != null && this.Nodes.Count > 0)
            {
                foreach (var node in this.Nodes)
                {
                    node.WriteXml(writer);
                }
            }
        }

        #endregion
    }
}
