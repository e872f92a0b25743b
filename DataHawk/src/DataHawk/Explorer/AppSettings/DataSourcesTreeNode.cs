/*
 * Builds the settings tree node that lists the host's data sources and offers a context menu for
 * creating new ones from the available providers. Added and removed items are held in two pending
 * lists. They reach the host's data source collection only when SaveChanges runs, before the base
 * save.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

using lanriZo.DataHawk.API;
using DataHawk.Explorer.AppSettings.TreeNodes;

namespace DataHawk.Explorer.AppSettings
{
	public class DataSourcesTreeNode : ConfigurationTreeNode
	{
		#region Fields

		/// <summary>
		/// Items created from this node but not yet saved.
		/// </summary>
		List<DataSourceItem> _newItems = new List<DataSourceItem>();
		/// <summary>
		/// Previously saved items the user removed; SaveChanges removes them from the host.
		/// </summary>
		List<DataSourceItem> _deleteItems = new List<DataSourceItem>();

		#endregion


		#region Constructors

		public DataSourcesTreeNode()
		{
			Text = "Data Sources";

			foreach( var ds in Program.DataHawk.DataSources )
			{
				var node = new DataSourceTreeNode( ds );
				// Each child reports its removal here so the pending lists can be updated.
				node.NodeRemoved += new TreeNodeEventHandler( Node_NodeRemoved );

				Nodes.Add( node );
			}

			ContextMenuStrip = GetContextMenu();
		}

		#endregion


		#region Methods

		private ContextMenuStrip GetContextMenu()
		{
			var menu = new ContextMenuStrip();

			BuildCreateDataSourceMenu( menu );

			return menu;
		}

		private void BuildCreateDataSourceMenu( ContextMenuStrip menu )
		{
			var newDataSource = new ToolStripMenuItem( "Create Data Source" );

			foreach( var provider in Program.DataHawk.DataSourceProviders )
			{
				// Providers without an instance are skipped, because CreateSource_Click calls
				// Instance.CreateDataSource on the chosen one.
				if( provider.Instance != null )
				{
					newDataSource.DropDownItems.Add( this.CreateDataSourceItem( provider ) );
				}
			}

			menu.Items.Add( newDataSource );
		}

		private ToolStripMenuItem CreateDataSourceItem( DataProviderInfo provider )
		{
			var item = new ToolStripMenuItem( provider.Name );
			// The provider rides in Tag so that the single shared click handler can tell which
			// entry was chosen.
			item.Tag = provider;

			item.Click += new EventHandler( CreateSource_Click );

			return item;
		}

		#endregion


		#region Event handlers

		void CreateSource_Click( object sender, EventArgs e )
		{
			// get the requested provider and ask the provider to create a data source instance
			var provider = ((ToolStripMenuItem)sender).Tag as DataProviderInfo;
			if( provider != null )
			{
				var source = provider.Instance.CreateDataSource();

				// The default name joins the provider name and "Source", so a provider named Sql
				// gives SqlSource.
				DataSourceItem item = new DataSourceItem()
				{
					Name = provider.Name + "Source",
					ProviderName = provider.Name, 
					DataSource = source
				};

				_newItems.Add( item );

				var node = new DataSourceTreeNode( item );
				node.NodeRemoved += new TreeNodeEventHandler( Node_NodeRemoved );
				this.Nodes.Add( node );
			}
		}

		public override void SaveChanges()
		{
			// Deletions are applied before additions.
			foreach( var item in _deleteItems )
				Program.DataHawk.DataSources.Remove( item );

			foreach( var item in _newItems )
				Program.DataHawk.DataSources.Add( item );

			base.SaveChanges();
		}

		private void Node_NodeRemoved( ConfigurationTreeNode sender, TreeNodeEventArgs e )
		{
			var dsNode = e.Node as DataSourceTreeNode;
			if( dsNode != null )
			{
				// An item created and removed before any save is just dropped, so it never reaches
				// the host at all.
				if( _newItems.Contains( dsNode.DataSourceItem ) )
					_newItems.Remove( dsNode.DataSourceItem );
				else
					_deleteItems.Add( dsNode.DataSourceItem );
			}
		}

		#endregion
	}
}
