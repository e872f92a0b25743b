/*
 * Collection of data table elements written under a DataTables XML element; each DataTable child
 * read becomes a new DataTableElement sharing the collection's host.
 */
namespace lanriZo.DataHawk.API.Model
{
    public class DataTableElementCollection : ScriptElementCollection<DataTableElement>
    {
        public DataTableElementCollection(IDataHawkHost environment)
            : base(environment, "DataTables")
        {
        }

        protected override DataTableElement CreateElement()
        {
            return new DataTableElement(Host);
        }

        protected override string ChildElementName
        {
            get { return "DataTable"; }
        }
    }
}
