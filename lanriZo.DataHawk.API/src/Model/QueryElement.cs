/*
 * Maps a query to and from XML. Its name, display name, data source, reference and master flag
 * travel as attributes. Optional Statement and DataSet children are delegated to their own element
 * classes, built on the same host.
 */
using System.Xml;
using lanriZo.Common.Utilities;

namespace lanriZo.DataHawk.API.Model
{
    /// <summary>
    /// A query: its settings as attributes, its statement and data set as child elements. A query
    /// with Ref set stands for the script's query of that name.
    /// </summary>
    public class QueryElement : ScriptElement
    {
        /// <summary>
        /// The one-argument form uses Query as the element name.
        /// </summary>
        public QueryElement(IDataHawkHost host)
            : this(host, "Query")
        {
        }

        public QueryElement(IDataHawkHost host, string elementName)
            : base(host, elementName)
        {
        }

        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string DataSource { get; set; }
        public string Ref { get; set; }
        public bool MasterQuery { get; set; }
        public StatementElement Statement { get; set; }
        public DataSetElement DataSet { get; set; }

        protected override void WriteElementContent(XmlWriter writer)
        {
            // Null settings are left out rather than written empty.
            if (this.Name != null)
                writer.WriteAttributeString("Name", this.Name);
            if (this.DisplayName != null)
                writer.WriteAttributeString("DisplayName", this.DisplayName);
            if (this.DataSource != null)
                writer.WriteAttributeString("DataSource", this.DataSource);
            if (this.Ref != null)
                writer.WriteAttributeString("Ref", this.Ref);
            // MasterQuery is always written, as True or False. Attributes come before the children
            // because an XmlWriter accepts attributes only before element content.
            writer.WriteAttributeString("MasterQuery", this.MasterQuery.ToString());
            if (this.Statement != null)
                this.Statement.WriteXml(writer);
            if (this.DataSet != null)
                this.DataSet.WriteXml(writer);
        }

        protected override void ReadElementContent(XmlDataReader reader)
        {
            this.Name = reader.GetAttributeValue("Name");
            this.DisplayName = reader.GetAttributeValue("DisplayName");
            this.DataSource = reader.GetAttributeValue("DataSource");
            this.Ref = reader.GetAttributeValue("Ref");
            // Reading goes through ToBoolean, so a missing or unreadable MasterQuery becomes
            // false.
            this.MasterQuery = reader.GetAttributeValue("MasterQuery").ToBoolean();
            // Children are handled by registered processors rather than read here. Each Statement
            // or DataSet child creates a fresh element, so a repeated child replaces the earlier
            // one.
            reader.AddElementProcessor("Statement", r =>
                                                        {
                                                            this.Statement = new StatementElement(Host);
                                                            this.Statement.ReadXml(r);
                                                        });
            reader.AddElementProcessor("DataSet", r =>
                                                      {
                                                          this.DataSet = new DataSetElement(Host);
                                                          this.DataSet.ReadXml(r);
                                                      });
        }
    }
}
