/*
 * WinForms editor for a script, bound to a script adapter and given a script context.
 */
using System.Windows.Forms;

namespace lanriZo.DataHawk.API.Script
{
    public interface IScriptEditor
    {
        IScriptAdapter ScriptAdapter { get; set; }
        Control Control { get; }

        void SetContext(ScriptContext context);
    }

    

}
