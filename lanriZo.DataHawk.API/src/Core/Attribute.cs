using System;
using System.Xml;

namespace lanriZo.DataHawk.API.Core
{
    /// <summary>
    /// One attribute kept by a ConfigurationNode: the name and value the reader stands on.
    /// </summary>
    [Serializable]
    public class Attribute
    {
        public Attribute(XmlReader reader)
        {
            this.Name = reader.Name;
            this.Value = reader.Value;
        }

        public string Name { get; set; }
        public string Value { get; set; }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString(Name, Value);
        }
    }
}
