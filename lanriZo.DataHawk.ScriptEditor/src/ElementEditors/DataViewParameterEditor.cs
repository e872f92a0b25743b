/*
 * Property grid editor titled "Table View" that shows the given table view parameter element
 * directly as its properties, with no adapter object.
 */
using System.Windows.Forms;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.Core;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class DataViewParameterEditor : PropertyGridEditor
    {
        public DataViewParameterEditor(ScriptContext context, TableViewParameterElement tableViewParameterElement)
            : base(context, "Table View")
        {
            SetProperties(tableViewParameterElement);
        }
    }
}
