/*
 * Supplies the one editor for a user-input parameter, built from the script context and the
 * parameter's configuration.
 */
namespace lanriZo.DataHawk.ScriptEditor.EditorProviders
{
	using lanriZo.DataHawk.ScriptEditor.ElementEditors;
	using lanriZo.DataHawk.API.Script;
	using lanriZo.DataHawk.API.Model;

	public class UserInputEditorsProvider : IElementEditorsProvider
	{
		readonly ScriptContext _context;
		readonly ParameterElement _element;

		public UserInputEditorsProvider(ScriptContext context, ParameterElement element)
		{
			_context = context;
			_element = element;
		}

		public IScriptElementEditor[] GetEditors()
		{
		    // The as cast passes null when Configuration is not a UserInputElement.
		    return new IScriptElementEditor[] {new UserInputEditor(_context, _element.Configuration as UserInputElement)};
		}
	}
}
