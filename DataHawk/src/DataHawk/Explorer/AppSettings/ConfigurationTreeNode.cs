/*
 * Base class for settings-tree nodes that walk their child nodes to validate and save them,
 * ignoring children that are not ConfigurationTreeNode instances. Subclasses override the rename,
 * label-edit and save hooks, and call OnNodeRemoved to notify NodeRemoved subscribers.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DataHawk.Explorer.AppSettings
{
	public abstract class ConfigurationTreeNode : TreeNode
	{
		public void ActivateControl()
		{
		}

		public virtual bool IsAllowRename
		{
			get { return false; }
		}

		public virtual void TitleUpdated( string text )
		{
		}

		private TreeNodeEventHandler _NodeRemoved;

		public event TreeNodeEventHandler NodeRemoved
		{
			// Synchronized accessors lock on this node instance while subscribers are added or
			// removed.
			[MethodImpl( MethodImplOptions.Synchronized )]
			add { _NodeRemoved += value; }
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove { _NodeRemoved -= value; }
		}

		public virtual bool ValidateInput()
		{
			foreach ( object node in Nodes )
			{
				ConfigurationTreeNode tn = node as ConfigurationTreeNode;
				// Stops at the first child that fails validation; a node with no children
				// validates as true.
				if ( tn != null && !tn.ValidateInput() )
					return false;
			}
			return true;
		}

		public virtual void SaveChanges()
		{
			foreach ( object node in Nodes )
			{
				ConfigurationTreeNode tn = node as ConfigurationTreeNode;
				if ( tn != null )
					tn.SaveChanges();
			}
		}

		protected void OnNodeRemoved()
		{
			// The event arguments report this node as the removed node.
			if ( _NodeRemoved != null )
				_NodeRemoved( this, new TreeNodeEventArgs() { Node = this } );
		}

		public virtual void BeginLabelEdit()
		{
		}

		public virtual void EndLabelEdit()
		{
		}
	}
}
