/*
 * Groups queries under a node with no UI of its own, wiring an AddQueryBehavior and a
 * QueryCollectionEditorsProvider to one query collection: the script's Queries by default, or a
 * collection the caller passes along with its own title.
 */
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.Core;
using lanriZo.DataHawk.ScriptEditor.EditorProviders;
using lanriZo.DataHawk.API.Script;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class QueryCollectionEditor : NoUIEditor
    {
        readonly DataHawkScript _script;
        QueryElement _autoSelect;
        readonly QueryEditorBuilder _editorBuilder;


        public QueryCollectionEditor(ScriptContext context)
            : base(context, "Queries")
        {
            _script = Context.Script;

            // allowRemove is true, so every query editor gets a remove action; the provider
            // receives a separate builder instance with the same settings, not the one used for
            // adding.
            _editorBuilder = new QueryEditorBuilder(context, true);

            AddChildBehavior = new AddQueryBehavior(context, _editorBuilder);
            ElementEditorsProvider = new QueryCollectionEditorsProvider(new QueryEditorBuilder(Context, true), _script.Queries);
        }

        /// <summary>
        /// Edits the given query collection rather than the script's Queries; its builders remove
        /// from that collection too.
        /// </summary>
        public QueryCollectionEditor(string text, ScriptContext context, QueryElementCollection queryElementCollection)
            : base(context, text)
        {
            _script = Context.Script;
            _editorBuilder = new QueryEditorBuilder(Context, true, queryElementCollection);

            AddChildBehavior = new AddQueryBehavior(Context, queryElementCollection, _editorBuilder);
            ElementEditorsProvider = new QueryCollectionEditorsProvider(new QueryEditorBuilder(Context, true, queryElementCollection), queryElementCollection);
        }




    }
}
