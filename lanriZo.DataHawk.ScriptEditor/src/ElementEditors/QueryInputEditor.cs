/*
 * Property-grid editor node captioned "Query Input"; it keeps the script context but adds no
 * properties or child editors beyond the base constructor.
 */
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.Core;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class QueryInputEditor : PropertyGridEditor
    {
        private readonly ScriptContext _context;

        public QueryInputEditor(ScriptContext context) : base(context, "Query Input")
        {
            _context = context;
        }
    }
}
