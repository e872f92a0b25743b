/*
 * Runs a script in a WinForms control; the host application and script engine are set through
 * separate methods.
 */
using System.Windows.Forms;


using lanriZo.DataHawk.API.Data;

using lanriZo.DataHawk.API.ScriptEngine;

namespace lanriZo.DataHawk.API.Script
{
    public interface IScriptRunner
    {
        Control Control { get; }

        void Start();

        void SetHostApplication(IDataHawkHost host);
        void SetScriptEngine(IScriptEngine engine);

        void Activate();
    }
}
