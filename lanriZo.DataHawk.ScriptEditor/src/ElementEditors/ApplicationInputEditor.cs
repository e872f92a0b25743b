/*
 * Property-grid editor node captioned "Application Input"; it keeps the script context but adds no
 * properties or child editors beyond the base constructor.
 */
using lanriZo.DataHawk.Core;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class ApplicationInputEditor : PropertyGridEditor
    {
        private readonly ScriptContext _context;

        public ApplicationInputEditor(ScriptContext context) : base(context, "Application Input")
        {
            _context = context;
        }
    }
}
