/*
 * Adds data tables to a list through the AddChildBehavior base, which gets the list, the editor
 * builder and the "Add Table" label; this class only decides how a new table is created and named.
 */
using System.Collections.Generic;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.ScriptEditor.EditorBuilders;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class AddDataTableBehavior : AddChildBehavior<DataTableElement>
    {
        readonly IDataHawkHost _host;


        public AddDataTableBehavior(IDataHawkHost host, IList<DataTableElement> list, DataTableEditorBuilder editorBuilder)
            : base(list, editorBuilder, "Add Table")
        {
            _host = host;

        }

        protected override DataTableElement CreateElement()
        {
            DataTableElement table = new DataTableElement(_host);
            // The name follows the list's current size, e.g. with 2 tables the new one is Table3;
            // after removing Table1 from Table1 and Table2, the next name is Table2 again.
            table.Name = string.Format("Table{0}", List.Count + 1);
            return table;
        }

    }
}
