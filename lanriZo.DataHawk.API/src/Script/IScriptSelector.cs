/*
 * Selects a script and returns the adapter for it.
 */
using System.Windows.Forms;

namespace lanriZo.DataHawk.API.Script
{
    public interface IScriptSelector
    {
        IScriptAdapter SelectScript();
    }
}
