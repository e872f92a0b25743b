/*
 * Models the root DataHawk element of a script, made of a Configuration, a Parameters, a Queries
 * and a Layout section. The constructor creates all four sections before any reading happens.
 * Reading then fills those same instances by element name, in whatever order the children appear.
 */
using System.Xml;

namespace lanriZo.DataHawk.API.Model
{
    public class DataHawkScript : ScriptElement
    {
        public DataHawkScript(IDataHawkHost environment)
            : base(environment, "DataHawk")
        {

            this.Configuration = new ScriptConfiguration(environment);
            this.Parameters = new ParameterElementCollection(environment);
            this.Queries = new QueryElementCollection(environment);
            LayoutPanels = new LayoutPanelElementCollection(environment);

            this.ScriptVersion = "0";

        }

        public ScriptConfiguration Configuration { get; set; }
        public ParameterElementCollection Parameters { get; set; }
        public QueryElementCollection Queries { get; set; }
        public LayoutPanelElementCollection LayoutPanels { get; set; }
        public string ScriptVersion { get; set; }

        protected override void WriteElementContent(System.Xml.XmlWriter writer)
        {
            // Sections are written in this fixed order, but the reader doesn't depend on it
            // because it dispatches by name.
            this.Configuration.WriteXml(writer);
            this.Parameters.WriteXml(writer);
            this.Queries.WriteXml(writer);
            this.LayoutPanels.WriteXml(writer);
        }

        protected override void ReadElementContent(XmlDataReader reader)
        {

            // Each processor is bound to the section object held at this moment, so replacing a
            // section property later doesn't redirect reading.
            reader.AddElementProcessor("Configuration", this.Configuration.ReadXml);
            reader.AddElementProcessor("Parameters", this.Parameters.ReadXml);
            reader.AddElementProcessor("Queries", this.Queries.ReadXml);
            reader.AddElementProcessor("Layout", this.LayoutPanels.ReadXml);
        }
    }


}
