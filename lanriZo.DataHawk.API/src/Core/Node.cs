/*
 * Names a ConfigurationNode after its XML element, so a tree of Nodes reads and writes nested
 * elements with their attributes.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

namespace lanriZo.DataHawk.API.Core
{
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{Name} Attributes={Attributes.Count} Nodes={Nodes.Count}")]
    public class Node : ConfigurationNode
    {
        public string Name { get; set; }

        public Node()
        {

        }
        public Node(XmlReader reader)
        {
            ReadXml(reader);
        }

        public Node(string name)
        {
            this.Name = name;
        }

        public override void ReadXml(XmlReader reader)
        {
            // Name must be taken before base.ReadXml moves the reader onto the attributes, where
            // reader.Name would return an attribute name instead.
            this.Name = reader.Name;

            base.ReadXml(reader);
        }


        public override void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(Name);
            base.WriteXml(writer);
            writer.WriteEndElement();
        }

    }
}
