using System.Xml;

namespace lanriZo.DataHawk.API.Model
{
    /// <summary>
    /// Stands in for a data view element whose provider is missing; it keeps nothing.
    /// </summary>
    public class VoidElement : ScriptElement
    {
        public VoidElement()
            : base(null, "DataView")
        {
        }

        protected override void WriteElementContent(XmlWriter writer)
        {
            // A missing view keeps nothing.
        }

        protected override void ReadElementContent(XmlDataReader reader)
        {
            // A missing view keeps nothing.
        }
    }
}
