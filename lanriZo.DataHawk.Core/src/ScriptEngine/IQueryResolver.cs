/*
 * Contract that resolves a QueryElement either from a query name or from another QueryElement.
 */
using lanriZo.DataHawk.API.ScriptEngine;using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.Core.ScriptEngine
{
    public interface IQueryResolver
    {
        QueryElement Resolve(string queryName);
        QueryElement Resolve(QueryElement queryElement);
    }
}
