/*
 * Contract for building the editor that edits one element of type TElement.
 */
namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    using lanriZo.DataHawk.API.Script;
    using lanriZo.DataHawk.API.Model;

	public interface IElementEditorBuilder<TElement>
	{
		IScriptElementEditor BuildEditor(TElement element);
	}
}
