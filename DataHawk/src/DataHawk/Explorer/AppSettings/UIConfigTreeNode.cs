/*
 * Settings-tree node that supplies a control for editing its configuration.
 */
using System.Windows.Forms;

namespace DataHawk.Explorer.AppSettings
{
	public abstract class UIConfigTreeNode : ConfigurationTreeNode
	{
		public abstract UserControl ConfigurationControl { get; }
	}
}
