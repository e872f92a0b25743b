using System.Collections.Generic;
using lanriZo.DataHawk.API.ScriptEngine;using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.Core.ScriptEngine
{
    /// <summary>
    /// Defines a script element that knows how to build a set of parameters
    /// </summary>
    public interface IParameterBuilder
    {
        List<IScriptParameter> Parameters { get; }

        /// <summary>
        /// Expected to fill the Parameters list.
        /// </summary>
        void BuildParameters();
    }
}
