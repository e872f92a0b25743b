/*
 * Declares the contract for a source of configuration tree nodes with a title.
 */
using System.Windows.Forms;

namespace DataHawk.Explorer.AppSettings
{
	public interface IConfigurationSelection
	{
		ConfigurationTreeNode[] GetConfigurationNodes();

		string Title { get; }
	}
}
