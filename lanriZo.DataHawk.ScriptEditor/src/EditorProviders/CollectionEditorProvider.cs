/*
 * Turns each item of a held list into an editor through a supplied builder, for any element type.
 * The list is kept by reference and read on every GetEditors call, so later adds and removals show
 * up on the next call.
 */
using System.Collections.Generic;
using System.Linq;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.ScriptEditor.ElementEditors;

namespace lanriZo.DataHawk.ScriptEditor.EditorProviders
{
    public class CollectionEditorProvider<TElement> : IElementEditorsProvider
    {
        private readonly IList<TElement> _collection;
        private readonly IElementEditorBuilder<TElement> _editorBuilder;

        public CollectionEditorProvider(IList<TElement> collection, IElementEditorBuilder<TElement> editorBuilder)
        {
            _collection = collection;
            _editorBuilder = editorBuilder;
        }

        public IScriptElementEditor[] GetEditors()
        {
            var editors = new List<IScriptElementEditor>();

            // A null list gives an empty array instead of failing.
            if (_collection == null)
                return editors.ToArray();

            editors.AddRange(_collection.Select(item => _editorBuilder.BuildEditor(item)));

            return editors.ToArray();
        }
    }
}
