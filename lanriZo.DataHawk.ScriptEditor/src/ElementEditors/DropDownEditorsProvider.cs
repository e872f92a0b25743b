/*
 * Lists one sub-editor per item of a drop-down input, each made by the DropDownItemEditorBuilder
 * passed in; UserInputEditor passes the same builder to its add-item behavior, so listed and added
 * items get editors from one builder.
 */
using System.Collections.Generic;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.ScriptEditor.ElementBuilders;
using lanriZo.DataHawk.API.Script;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class DropDownEditorsProvider : IElementEditorsProvider
    {
        readonly ScriptContext _context;
        readonly DropDownInputElement _element;

        public DropDownEditorsProvider(ScriptContext context, DropDownInputElement element, DropDownItemEditorBuilder elementEditorBuilder)
        {
            ElementEditorBuilder = elementEditorBuilder;
            _context = context;
            _element = element;
        }

        public DropDownItemEditorBuilder ElementEditorBuilder { get; set; }

        public IScriptElementEditor[] GetEditors()
        {
            List<IScriptElementEditor> list = new List<IScriptElementEditor>();

            // Editors are rebuilt on every call, in the items' current order; an empty item list
            // gives an empty array.
            foreach (DropDownItemElement element in _element.Items)
            {
                IScriptElementEditor editor = ElementEditorBuilder.BuildEditor(element);
                list.Add(editor);
            }
            return list.ToArray();
        }
    }
}
