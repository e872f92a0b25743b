/*
 * Script element for a parameter whose value comes from a table view, stored as a TableViewInput
 * XML element with TableName and DataKey attributes.
 */
using System.ComponentModel;
using System.Xml;

namespace lanriZo.DataHawk.API.Model
{
    public class TableViewParameterElement : ScriptElement
    {
        [Category("General"), Description("Name of the table that contains current context.")]
        public string TableName { get; set; }

        [Description("Name of the data key that contains the value."), Category("General")]
        public string DataKey { get; set; }


        public TableViewParameterElement(IDataHawkHost environment)
            : base(environment, "TableViewInput")
        {
        }

        /// <summary>
        /// Both attributes are written on every call, even when the properties are null.
        /// </summary>
        protected override void WriteElementContent(XmlWriter writer)
        {
            writer.WriteAttributeString("TableName", TableName);
            writer.WriteAttributeString("DataKey", DataKey);
        }

        /// <summary>
        /// Reads back the two attributes written above; no child elements are processed.
        /// </summary>
        protected override void ReadElementContent(XmlDataReader reader)
        {
            TableName = reader.GetAttributeValue("TableName");
            DataKey = reader.GetAttributeValue("DataKey");
        }
    }
}
