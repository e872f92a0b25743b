/*
 * Declares the contract for a showable, closable window that exposes a script manager.
 */
using lanriZo.DataHawk.API.Script;

namespace DataHawk.Explorer
{
	public interface IScriptContainer
	{
		IScriptManager ScriptManager { get; }

		void Show();

		void Close();
	}
}
