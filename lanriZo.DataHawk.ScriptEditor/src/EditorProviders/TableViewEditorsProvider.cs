/*
 * Supplies the sub-editors for a parameter element: GetEditors returns one DataViewParameterEditor
 * over the element's Configuration, cast with as to TableViewParameterElement.
 */
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;

namespace lanriZo.DataHawk.ScriptEditor.EditorProviders
{
    public class TableViewEditorsProvider : IElementEditorsProvider
    {
        readonly ScriptContext _context;
        readonly ParameterElement _element;

        public TableViewEditorsProvider(ScriptContext context, ParameterElement element)
        {
            _context = context;
            _element = element;
        }

        public IScriptElementEditor[] GetEditors()
        {
            // A new array is built on each call; if Configuration is not a
            // TableViewParameterElement, the editor receives null.
            return new IScriptElementEditor[]
                       {
                           new ElementEditors.DataViewParameterEditor(_context,_element.Configuration as TableViewParameterElement),
                       };
        }
    }
}
