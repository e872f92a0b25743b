/*
 * Script element for a data table, stored as a DataTable XML element with optional Name, DataView
 * and TargetPanel attributes and one nested data view element. Reading looks up the data view
 * provider named by the DataView attribute, lets it create the child element, then registers
 * LoadDataView for DataView child XML. A missing provider or a null element is logged as an error
 * and replaced by a VoidElement.
 */
using System.Xml;
using lanriZo.DataHawk.API.Core;

namespace lanriZo.DataHawk.API.Model
{
    public class DataTableElement : ScriptElement
    {
        public DataTableElement(IDataHawkHost environment)
            : base(environment, "DataTable")
        {
        }

        public string Name { get; set; }
        public string DataView { get; set; }
        public string TargetPanel { get; set; }

        public ScriptElement DataViewElement { get; set; }

        /// <summary>
        /// Attributes that are null are left out of the XML.
        /// </summary>
        protected override void WriteElementContent(XmlWriter writer)
        {
            if (Name != null)
                writer.WriteAttributeString("Name", Name);
            if (DataView != null)
                writer.WriteAttributeString("DataView", DataView);
            if (TargetPanel != null)
                writer.WriteAttributeString("TargetPanel", TargetPanel);

            if (DataViewElement != null)
                DataViewElement.WriteXml(writer);
        }

        protected override void ReadElementContent(XmlDataReader reader)
        {
            // Cleared first so a reused element never keeps the child from an earlier read.
            DataViewElement = null;

            Name = reader.GetAttributeValue("Name");
            DataView = reader.GetAttributeValue("DataView");
            TargetPanel = reader.GetAttributeValue("TargetPanel");

            // The child must exist before DataView child XML is processed, since LoadDataView only
            // reads into an existing element.
            InitializeDataView();
            reader.AddElementProcessor("DataView", LoadDataView);
        }

        private void InitializeDataView()
        {
            // Create the corresponding view as the child
            var providerInfo = Host.DataViewProviders[DataView];

            if (providerInfo == null)
            {
                Host.MessageLogger.Publish(MessageTypeEnum.Error, string.Format("Missing DataView '{0}'.", DataView));
                DataViewElement = new VoidElement();
            }
            else
            {
                DataViewElement = providerInfo.Instance.CreateElement();

                if (DataViewElement == null)
                {
                    Host.MessageLogger.Publish(MessageTypeEnum.Error, string.Format("Could not create element for '{0}' data view.", DataView));
                    DataViewElement = new VoidElement();
                }
            }
        }

        private void LoadDataView(XmlReader r)
        {
            if (DataViewElement != null)
                DataViewElement.ReadXml(r);
        }
    }
}
