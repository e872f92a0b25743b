/*
 * Pairs the host environment with the script being edited; both can be read and replaced.
 */
namespace lanriZo.DataHawk.ScriptEditor.PropertyEditors
{
	using System.Windows.Forms;
	using System.ComponentModel.Design;

	using lanriZo.DataHawk.API;
	using lanriZo.DataHawk.API.Model;

	public interface IScriptContext
	{
		IDataHawkHost Environment { get; set; }
		

		DataHawkScript Script { get; set; }
	}
}
