/*
 * Contract for a view that receives an editor and a runner, then switches between edit and run
 * views.
 */
using System.Windows.Forms;
using lanriZo.DataHawk.API.Script;

namespace lanriZo.DataHawk.Core
{
    public interface IScriptUI
    {
        void SetEditor(IScriptEditor editor);
        void SetRunner(IScriptRunner runner);
        void ShowEditView();
        void ShowRunView();
    }
}
