/*
 * Pairs a query element with the script engine that evaluates its display name.
 */
using System.Windows.Forms;

namespace lanriZo.DataHawk.API.Script
{
    public struct QueryInfo
    {
        private readonly Model.QueryElement _element;
        private readonly ScriptEngine.IScriptEngine _engine;

        public string DisplayName
        {
            // The name is evaluated on every read through the engine's ExpressionEvaluator, so a
            // default QueryInfo, whose fields are null, fails here.
            get { return _engine.ExpressionEvaluator.Evaluate(_element.DisplayName); }
        }

        public Model.QueryElement Element
        {
            get { return _element; }
        }

        public QueryInfo(ScriptEngine.IScriptEngine engine, Model.QueryElement element)
        {
            _engine = engine;
            _element = element;
        }
    }
}
