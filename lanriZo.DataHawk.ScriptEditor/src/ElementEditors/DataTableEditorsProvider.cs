/*
 * Gives a data table element its sub-editor by asking the configured data view provider's Instance
 * to create one for that element; with no provider there are no sub-editors.
 */
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Data;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class DataTableEditorsProvider : IElementEditorsProvider
    {
        readonly DataViewProviderInfo _viewProvider;
        readonly ScriptContext _context;
        readonly ScriptElement _element;

        public DataTableEditorsProvider(DataViewProviderInfo viewProvider, ScriptContext context, ScriptElement element)
        {
            _viewProvider = viewProvider;
            _context = context;
            _element = element;
        }

        public IScriptElementEditor[] GetEditors()
        {
            // With a null provider an empty array is returned instead of null, so callers can
            // still iterate the result.
            if (_viewProvider == null)
                return new IScriptElementEditor[] { };

            IScriptElementEditor editor = _viewProvider.Instance.CreateEditor(_context, _element);

            return new IScriptElementEditor[] { editor };
        }
    }
}
