/*
 * A ParameterizedElementEditor fixed to the title "Statement"; it adds nothing else, so its grid
 * shows the parameterized-element properties.
 */
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.Core;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class StatementEditor : ParameterizedElementEditor
    {
        public StatementEditor(ScriptContext context, ParameterizedElement element)
            : base(context, element, "Statement")
        {
        }
    }
}
