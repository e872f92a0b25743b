using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.API.ScriptEngine
{
    /// <summary>
    /// Wrapper that exposes one query element.
    /// </summary>
    public interface IQueryInfo
    {
        /// <summary>
        /// Gets the query content.
        /// </summary>
        /// <value>The query.</value>
        QueryElement Query { get; }
    }
}
