/*
 * Wraps a fixed string as a script parameter; its Name is always null, so it carries only a value.
 */
using lanriZo.DataHawk.API.ScriptEngine;

namespace lanriZo.DataHawk.Core.Parameters
{
    public class StaticScriptParameter : IScriptParameter
    {
        public StaticScriptParameter(string value)
        {
            Value = value;
        }
        #region IScriptParameter Members

        public string Name
        {
            get { return null; }
        }

        public string Value  {get;set;}

        #endregion
    }
}
