/*
 * Reads one key from a view context's data and wraps it as a nameless static parameter; a missing
 * key makes the dictionary indexer throw KeyNotFoundException.
 */
using lanriZo.DataHawk.API.Data;
using lanriZo.DataHawk.API.ScriptEngine;
using lanriZo.DataHawk.Core.Parameters;

namespace lanriZo.DataHawk.Core.ScriptEngine
{
    public class ViewContextResolver : IViewContextResolver
    {
        #region IViewContextResolver Members

        public IScriptParameter Resolve(string parameterName, IViewContext viewContext)
        {

            return new StaticScriptParameter(viewContext.Data[parameterName]);
        }
        #endregion
    }
}
