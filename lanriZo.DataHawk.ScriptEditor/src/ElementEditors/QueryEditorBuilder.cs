using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    /// <summary>
    /// Builds query editors, adding a remove action when allowRemove is set; it removes from the
    /// given collection, or else from the script's queries.
    /// </summary>
    public class QueryEditorBuilder : IElementEditorBuilder<QueryElement>
    {
        private readonly ScriptContext _context;
        readonly bool _allowRemove;
        readonly QueryElementCollection _queries;

        public QueryEditorBuilder(ScriptContext context, bool allowRemove, QueryElementCollection queries)
            : this(context, allowRemove)
        {
            _queries = queries;
        }

        public QueryEditorBuilder(ScriptContext context, bool allowRemove
            )
        {
            _context = context;
            _allowRemove = allowRemove;
        }


        public IScriptElementEditor BuildEditor(QueryElement element)
        {
            QueryEditor editor = new QueryEditor(_context, element);
            if (_allowRemove)
                editor.RemoveBehavior = new RemoveElementBehavior<QueryElement>(_queries ?? _context.Script.Queries, element);

            return editor;

        }
    }
}
