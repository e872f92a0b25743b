/*
 * Wraps a given element editor in an EditorNode titled "Data View", adding no behavior of its own.
 */
using lanriZo.DataHawk.API.Data;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.Core;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class DataViewEditorNode : EditorNode
    {

        public DataViewEditorNode(IScriptElementEditor editor)
            : base(editor, "Data View")
        {

        }
    }
}
