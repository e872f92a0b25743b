/*
 * Finds a built parameter by exact, case-sensitive name in the builder's current list; List.Find
 * returns the first match, or null when none matches.
 */
using lanriZo.DataHawk.API.Core;
using lanriZo.DataHawk.API.ScriptEngine;

namespace lanriZo.DataHawk.Core.ScriptEngine
{
    public class ParameterResolver : IParameterResolver
    {
        public ParameterResolver(IParameterBuilder parameterBuilder)
        {
            ParameterBuilder = parameterBuilder;
        }

        public IParameterBuilder ParameterBuilder { get; set; }

        public IScriptParameter Resolve(string parameterName)
        {
            return ParameterBuilder.Parameters.Find(prop => prop.Name == parameterName);
        }
    }
}
