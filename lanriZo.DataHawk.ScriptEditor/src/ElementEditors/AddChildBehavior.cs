/*
 * Base for an add-item action: subclasses decide how a new element is made, and the base appends
 * it to the target list and returns an editor for it made by the supplied builder.
 */
using lanriZo.DataHawk.API.Script;
using System.Collections.Generic;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public abstract class AddChildBehavior<TElement> : IAddChildBehavior
    {
        public AddChildBehavior(IList<TElement> list, IElementEditorBuilder<TElement> editorBuilder, string caption)
        {
            List = list;
            Caption = caption;
            ElementEditorBuilder = editorBuilder;
        }

        public AddChildBehavior(IList<TElement> list, IElementEditorBuilder<TElement> editorBuilder)
            : this(list, editorBuilder, "Add Item") { }

        public string Caption { get; protected set; }
        public IElementEditorBuilder<TElement> ElementEditorBuilder { get; set; }
        protected IList<TElement> List { get; private set; }

        public IScriptElementEditor AddChild()
        {
            // The element is added to the list before its editor is built, so the list already
            // holds it when the editor is created.
            var element = CreateElement();
            List.Add(element);
            return ElementEditorBuilder.BuildEditor(element);
        }

        abstract protected TElement CreateElement();
    }
}
