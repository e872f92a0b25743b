/*
 * Models the Configuration element: StartInExecuteMode and Title attributes plus an optional
 * AutoRunQuery child.
 */
using System.Xml;
using lanriZo.Common.Utilities;

namespace lanriZo.DataHawk.API.Model
{
    public class ScriptConfiguration : ScriptElement
    {
        public ScriptConfiguration(IDataHawkHost environment)
            : base(environment, "Configuration")
        {
        }


        public string Title { get; set; }

        public bool StartInExecuteMode { get; set; }

        public AutoRunQueryElement AutoRunQuery { get; set; }

        protected override void WriteElementContent(XmlWriter writer)
        {

            // StartInExecuteMode is always written, while Title is skipped when null. Both come
            // before the child because XmlWriter takes attributes only before content.
            writer.WriteAttributeString("StartInExecuteMode", this.StartInExecuteMode.ToString());
            if (this.Title != null)
                writer.WriteAttributeString("Title", this.Title);

            if (AutoRunQuery != null)
                AutoRunQuery.WriteXml(writer);
        }

        protected override void ReadElementContent(XmlDataReader reader)
        {
            this.StartInExecuteMode = reader.GetAttributeValue("StartInExecuteMode").ToBoolean();
            this.Title = reader.GetAttributeValue("Title");
            // AutoRunQuery is created only when that child appears, so a script without it keeps
            // the current value, which is null on a fresh instance.
            reader.AddElementProcessor("AutoRunQuery", LoadAutoRunQuery);

        }

        void LoadAutoRunQuery(XmlReader reader)
        {
            AutoRunQuery = new AutoRunQueryElement(this.Host);
            this.AutoRunQuery.ReadXml(reader);
        }




    }
}
