/*
 * Contract that resolves a named script parameter against a given view context.
 */
using lanriZo.DataHawk.API.ScriptEngine;using lanriZo.DataHawk.API.Model;

using lanriZo.DataHawk.API.Data;

namespace lanriZo.DataHawk.Core.ScriptEngine
{
    public interface IViewContextResolver
    {
        IScriptParameter Resolve(string parameterName, IViewContext viewContext);
    }
}
