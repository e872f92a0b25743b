using System.Xml;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.AddIns.View
{
    /// <summary>
    /// The grid view's settings in a data table: the format of its cells.
    /// </summary>
    public class GridViewElement : ScriptElement
    {
        public GridViewElement(IDataHawkHost host)
            : base(host, "DataView")
        {
        }

        public string FormatString { get; set; }

        protected override void WriteElementContent(XmlWriter writer)
        {
            if (FormatString != null)
                writer.WriteAttributeString("FormatString", FormatString);
        }

        protected override void ReadElementContent(XmlDataReader reader)
        {
            FormatString = reader.GetAttributeValue("FormatString");
        }
    }
}
