/*
 * Builds one editor per query in a query collection, using a QueryEditorBuilder, in the order the
 * collection enumerates them.
 */
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.ScriptEditor.ElementEditors;

namespace lanriZo.DataHawk.ScriptEditor.EditorProviders
{
    public class QueryCollectionEditorsProvider : IElementEditorsProvider
    {
        private readonly QueryEditorBuilder _editorBuilder;
        private readonly QueryElementCollection _queries;

        public QueryCollectionEditorsProvider(QueryEditorBuilder editorBuilder, QueryElementCollection queries)
        {
            _editorBuilder = editorBuilder;
            _queries = queries;
        }

        public IScriptElementEditor[] GetEditors()
        {
            var editors = new System.Collections.Generic.List<IScriptElementEditor>();
            // A null collection is allowed and yields an empty array; the collection is re-read on
            // each call, so the result always reflects its current contents.
            if (_queries != null)
            {
                foreach (QueryElement queryElement in _queries)
                {
                    var editor = _editorBuilder.BuildEditor(queryElement);
                    editors.Add(editor);
                }
            }
            return editors.ToArray();
        }
    }
}
