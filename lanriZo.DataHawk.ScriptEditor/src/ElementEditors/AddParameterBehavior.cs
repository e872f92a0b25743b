/*
 * Adds parameters directly to the script's own Parameters list, which is taken from the context
 * when the base is built with the "Add Parameter" label; new parameters use the context's host and
 * a count-based name.
 */
using System.Collections.Generic;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class AddParameterBehavior : AddChildBehavior<ParameterElement>
    {

        readonly ScriptContext _scriptContext;

        public AddParameterBehavior(ScriptContext scriptContext, ParameterEditorBuilder editorBuilder)
            : base(scriptContext.Script.Parameters, editorBuilder, "Add Parameter")
        {
            ElementEditorBuilder = editorBuilder;
            _scriptContext = scriptContext;

        }

        protected override ParameterElement CreateElement()
        {
            ParameterElement param = new ParameterElement(_scriptContext.Host);
            // Example: with three parameters in the list, the new one is named Parameter4.
            param.Name = string.Format("Parameter{0}", List.Count + 1);
            return param;
        }

    }
}
