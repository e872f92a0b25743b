/*
 * A property-grid editor that adds no behavior of its own: the context and text it receives go
 * straight to the base.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.Core;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class DropDownQueryItemEditor : PropertyGridEditor
    {
        public DropDownQueryItemEditor(ScriptContext context, string text) : base(context, text)
        {
        }
    }
}
