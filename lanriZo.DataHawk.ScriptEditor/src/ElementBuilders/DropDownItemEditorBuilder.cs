/*
 * Creates editors for drop-down items, handing each editor the shared script context and the list
 * the item belongs to, so the editor can later remove its own item from that list.
 */
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.ScriptEditor.ElementEditors;
using System.Collections.Generic;

namespace lanriZo.DataHawk.ScriptEditor.ElementBuilders
{
    public class DropDownItemEditorBuilder : IElementEditorBuilder<DropDownItemElement>
    {
        private readonly ScriptContext _context;
        private readonly IList<DropDownItemElement> _parentCollection;
        public DropDownItemEditorBuilder(ScriptContext context, IList<DropDownItemElement> parentCollection)
        {
            _context = context;
            _parentCollection = parentCollection;
        }

        public IScriptElementEditor BuildEditor(DropDownItemElement element)
        {
            // Every editor built here gets the same parent list.
            return new DropDownItemEditor(_context, element, _parentCollection);
        }
    }
}
