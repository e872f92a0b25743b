/*
 * Declares the handler signature for events raised by configuration tree nodes.
 */
namespace DataHawk.Explorer.AppSettings
{
	public delegate void TreeNodeEventHandler( ConfigurationTreeNode node, TreeNodeEventArgs args );
}
