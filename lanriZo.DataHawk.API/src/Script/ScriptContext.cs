/*
 * Bundles the host, the loaded script model and the script engine so they can be passed together;
 * none of them is validated when set.
 */
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.ScriptEngine;
using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.API.Script
{
    public class ScriptContext
    {
        public IDataHawkHost Host { get; set; }
        public DataHawkScript Script { get; set; }
        public IScriptEngine ScriptEngine { get; set; }

    }
}
