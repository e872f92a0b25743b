/*
 * Resolves a query to the element that holds its statement by following Ref names through the
 * script's query collection; if A refers to B and B has no Ref, resolving A returns B, and a query
 * without Ref returns itself.
 */
using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.Core.ScriptEngine
{
    public class QueryResolver : IQueryResolver
    {
        private readonly DataHawkScript _script;

        public QueryResolver(DataHawkScript script)
        {
            _script = script;
        }
        #region IQueryResolver Members

        public QueryElement Resolve(string queryName)
        {
            var query = _script.Queries[queryName];
            return Resolve(query);

        }
        public QueryElement Resolve(QueryElement query)
        {
            if (query.Ref != null)
            {
                var refQuery = _script.Queries[query.Ref];
                return Resolve(refQuery);
            }

            return query;
        }

        #endregion
    }
}
