/*
 * Contract that turns a parameter reference string into an IScriptParameter.
 */
using lanriZo.DataHawk.API.ScriptEngine;using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.Core.ScriptEngine
{
    public interface IParameterEvaluator
    {
        IScriptParameter Evaluate(string parameterReference);
    }
}
