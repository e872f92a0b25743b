/*
 * Models a Parameter element with Name, DisplayName, Source and DefaultValue attributes, plus one
 * child configuration chosen by Source. Setting Source rebuilds Configuration, and the read path
 * relies on that. It parses the Source attribute first, then registers the new configuration under
 * its own element name so the matching child is read into it. Content inherited from
 * ParameterizedElement is written and read after this class's own.
 */
using System;
using System.Xml.Schema;
using System.Xml;
using System.Xml.Serialization;

namespace lanriZo.DataHawk.API.Model
{
    public class ParameterElement : ParameterizedElement
    {
        #region .CTOR

        public ParameterElement(IDataHawkHost host)
            : base(host, "Parameter")
        {
            // Builds the configuration for the default Source, since the property setter doesn't
            // run during construction.
            UpdateConfiguration();
        }

        #endregion

        #region Properties

        private SourceEnum _source;

        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string SourceName { get; set; }
        public SourceEnum Source
        {
            get { return _source; }
            set
            {
                _source = value;
                UpdateConfiguration();
            }
        }
        public ScriptElement Configuration { get; set; }
        public string DefaultValue { get; set; }

        #endregion

        #region Private methods

        void UpdateConfiguration()
        {
            // Only UserInput and TableView are mapped; any other Source leaves the current
            // Configuration in place.
            switch (_source)
            {
                case SourceEnum.UserInput:
                    Configuration = new UserInputElement(Host);
                    break;

                case SourceEnum.TableView:
                    Configuration = new TableViewParameterElement(Host);
                    break;
            }
        }
        #endregion

        #region Overridden Behavior

        protected override void WriteElementContent(XmlWriter writer)
        {
            if (this.Name != null)
                writer.WriteAttributeString("Name", this.Name);

            if (this.DisplayName != null)
                writer.WriteAttributeString("DisplayName", this.DisplayName);

            writer.WriteAttributeString("Source", this.Source.ToString());
            writer.WriteAttributeString("DefaultValue", this.DefaultValue);



            if (this.Configuration != null)
            {
                Configuration.WriteXml(writer);
            }

            base.WriteElementContent(writer);
        }

        protected override void ReadElementContent(XmlDataReader reader)
        {

            this.Name = reader.GetAttributeValue("Name");
            this.DisplayName = reader.GetAttributeValue("DisplayName");
            this.DefaultValue = reader.GetAttributeValue("DefaultValue");

            string srcValue = reader.GetAttributeValue("Source");

            // A missing Source attribute makes Enum.Parse throw ArgumentNullException, and an
            // unknown name makes it throw ArgumentException. For Source="UserInput", the setter
            // creates a UserInputElement, which is registered below for a UserInput child.
            this.Source = (SourceEnum)Enum.Parse(typeof(SourceEnum), srcValue);

            if (Configuration != null)
            {
                reader.AddElementProcessor(Configuration.ElementName, Configuration.ReadXml);
            }

            base.ReadElementContent(reader);
        }

        #endregion




    }
}
