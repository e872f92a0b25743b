using System.Xml;

namespace lanriZo.DataHawk.API.Model
{
    /// <summary>
    /// An element with a statement text in which {@Name} stands for a parameter and {#key} for a
    /// value of a data view's context. Format is kept in a Format child element.
    /// </summary>
    public class ParameterizedElement : ScriptElement
    {
        public ParameterizedElement(IDataHawkHost host, string elementName)
            : base(host, elementName)
        {
        }

        /// <summary>
        /// Matches one {@Name} in a statement; its group "name" holds Name.
        /// </summary>
        public const string ParameterReferencePattern = "[{]@(?<name>[a-zA-Z0-9]*)[}]";

        public string Format { get; set; }

        protected override void WriteElementContent(XmlWriter writer)
        {
            if (this.Format != null)
                writer.WriteElementString("Format", this.Format);
        }

        protected override void ReadElementContent(XmlDataReader reader)
        {
            reader.AddElementProcessor("Format", r => this.Format = r.ReadElementContentAsString());
        }
    }
}
