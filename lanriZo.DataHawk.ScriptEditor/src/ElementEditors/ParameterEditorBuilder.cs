/*
 * Builds the editor for a parameter element and attaches a remove behavior tied to the script's
 * parameter collection, using the context given at construction.
 */
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class ParameterEditorBuilder : IElementEditorBuilder<ParameterElement>
    {
        private readonly ScriptContext _context;

        public ParameterEditorBuilder(ScriptContext context)
        {
            _context = context;
        }

        public IScriptElementEditor BuildEditor(ParameterElement element)
        {
            var editor = new ParameterEditor(_context, element);
            // Reads _context.Script at build time, so the context must already hold a script or
            // this line throws.
            editor.RemoveBehavior = new RemoveElementBehavior<ParameterElement>(_context.Script.Parameters, element);
            return editor;
        }
    }
}
