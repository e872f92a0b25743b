/*
 * Supplies the names of the queries available to choose from, as a sequence of strings.
 */
namespace lanriZo.DataHawk.ScriptEditor.PropertyEditors
{
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.ComponentModel.Design;

	using lanriZo.DataHawk.API;
	using lanriZo.DataHawk.API.Model;

	public interface IQueryListProvider
	{
		IEnumerable<string> GetQueryList();
	}
}
