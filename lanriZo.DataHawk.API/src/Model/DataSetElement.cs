/*
 * Models a DataSet element whose only content is a DataTables collection.
 */
using System.Xml;

namespace lanriZo.DataHawk.API.Model
{
    public class DataSetElement : ScriptElement
    {
        public DataSetElement(IDataHawkHost environment)
            : base(environment, "DataSet")
        {
            this.DataTables = new DataTableElementCollection(environment);
        }

        public DataTableElementCollection DataTables { get; set; }

        protected override void WriteElementContent(System.Xml.XmlWriter writer)
        {
            // A null DataTables, which the public setter allows, produces an empty DataSet
            // element.
            if (DataTables != null)
            {
                this.DataTables.WriteXml(writer);
            }
        }

        protected override void ReadElementContent(XmlDataReader reader)
        {
            reader.AddElementProcessor("DataTables", r =>
                                                         {
                                                             // A fresh collection replaces the current one when a
                                                             // DataTables child appears, so reading doesn't
                                                             // append onto existing tables. Without that child,
                                                             // the constructor's empty collection stays.
                                                             this.DataTables = new DataTableElementCollection(this.Host);
                                                             this.DataTables.ReadXml(r);
                                                         });
        }
    }
}
