/*
 * Contract that looks up a script parameter by its name.
 */
using lanriZo.DataHawk.API.ScriptEngine;using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.Core.ScriptEngine
{
    public interface IParameterResolver
    {
        IScriptParameter Resolve(string parameterName);
    }
}
