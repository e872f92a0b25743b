/*
 * Builds the editor for a data table element, handing it the script context given at construction
 * so every editor built here shares that context.
 */
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.ScriptEditor.ElementEditors;

namespace lanriZo.DataHawk.ScriptEditor.EditorBuilders
{
    public class DataTableEditorBuilder : IElementEditorBuilder<DataTableElement>
    {
        private readonly ScriptContext _context;

        public DataTableEditorBuilder(ScriptContext context)
        {
            _context = context;
        }

        public IScriptElementEditor BuildEditor(DataTableElement element)
        {
            // A new editor is created on each call; none is cached or reused.
            return new DataTableEditor(_context, element);
        }
    }
}
