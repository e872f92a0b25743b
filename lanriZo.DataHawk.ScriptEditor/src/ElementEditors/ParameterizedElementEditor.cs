/*
 * Property grid editor for any parameterized element, with a title chosen by the caller; the grid
 * shows a ParameterizedElementProperties adapter around the element instead of the element itself.
 */
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.Core;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class ParameterizedElementEditor : PropertyGridEditor
    {
        readonly ScriptContext _context;
        readonly ParameterizedElement _element;

        public ParameterizedElementEditor(ScriptContext context, ParameterizedElement element, string text)
            : base(context, text)
        {
            _context = context;
            _element = element;
            ParameterizedElementProperties prop = new ParameterizedElementProperties(element);

            SetProperties(prop);
        }
    }
}
