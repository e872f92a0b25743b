/*
 * Models a QueryItem element: its Key and Text attributes carry two column names, and a nested
 * child carries a QueryElement.
 */
using System.Xml;

namespace lanriZo.DataHawk.API.Model
{
    public class DropDownItemQueryElement : ScriptElement
    {
        public QueryElement Query { get; set; }
        public const string ElementName = "QueryItem";
        public string KeyColumnName { get; set; }
        public string TextColumnName { get; set; }

        public DropDownItemQueryElement(IDataHawkHost host)
            : base(host, ElementName)
        {
            // Query, along with its Statement and DataSet, is created up front, so writing always
            // finds a Query to emit.
            Query = new QueryElement(host, "Query");
            Query.Statement = new StatementElement(host);
            Query.DataSet = new DataSetElement(host);
        }
        protected override void WriteElementContent(XmlWriter writer)
        {
            writer.WriteAttributeString("Key", this.KeyColumnName);
            writer.WriteAttributeString("Text", this.TextColumnName);

            Query.WriteXml(writer);
        }

        protected override void ReadElementContent(XmlDataReader reader)
        {
            this.KeyColumnName = reader.GetAttributeValue("Key");
            this.TextColumnName = reader.GetAttributeValue("Text");

            // Registers the existing Query under its element name, so a matching child is read
            // into it rather than into a new object.
            reader.AddElementProcessor(this.Query);
        }
    }
}
