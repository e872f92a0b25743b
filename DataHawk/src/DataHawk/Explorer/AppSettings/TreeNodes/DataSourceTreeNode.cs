/*
 * Settings-tree node that edits one DataSourceItem through a property page and writes the edits
 * back in SaveChanges. When the item has no data source yet, a private wrapper is edited that
 * exposes the provider name, chosen from the registered providers, and a read-only configuration
 * string. Otherwise the data source's own Properties object is edited. A context-menu Remove
 * detaches the node and then raises NodeRemoved.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Data;
using System.ComponentModel;
using System.Drawing.Design;

namespace DataHawk.Explorer.AppSettings.TreeNodes
{
	public class DataSourceTreeNode : PropertyPageTreeNode
	{
		public DataSourceTreeNode( DataSourceItem source )
		{
			_source = source;
			_name = _source.Name;
			UpdateLabel();
			// With no data source yet, only the provider name can be edited, so it is seeded from
			// the item.
			if ( _source.DataSource == null )
			{
				Properties = new DefaultProperties( _source )
				{
					ProviderName = _source.ProviderName
				};
			}
			else
			{
				// The base setter stores a clone when the object is ICloneable, so the data source
				// is left unchanged until SaveChanges assigns the edited copy back.
				Properties = _source.DataSource.Properties;
			}

			ContextMenuStrip = new ContextMenuStrip();
			ContextMenuStrip.Items.Add( GetRemoveMenu() );
		}

		public DataSourceItem DataSourceItem { get { return _source; } }

		private void UpdateLabel()
		{
			Text = _name;
		}

		private DataSourceItem _source;
		private string _name;

		public override bool IsAllowRename
		{
			get { return true; }
		}

		public override void BeginLabelEdit()
		{
			// Resets the label to the stored name so editing starts from it.
			Text = _name;
		}

		public override void EndLabelEdit()
		{
			// Keeps the edited text as the name the label shows from now on.
			_name = Text;
			UpdateLabel();
		}

		#region Menu
		private ToolStripMenuItem GetRemoveMenu()
		{
			ToolStripMenuItem menu = new ToolStripMenuItem( "Remove" );
			menu.Click += Remove_Click;
			return menu;
		}

		void Remove_Click( object sender, EventArgs e )
		{
			// The node is detached from its tree first, and subscribers are notified afterwards.
			Remove();
			OnNodeRemoved();
		}
		#endregion

		#region Save Changes
		public override void SaveChanges()
		{
			// The saved name is the node's current label text.
			_source.Name = Text;
	
			if ( _source.DataSource != null )
			{
				_source.DataSource.Properties = Properties;
			}
			else
			{
				// This cast relies on the constructor having chosen DefaultProperties when
				// DataSource was null.
				_source.ProviderName = ( (DefaultProperties)Properties ).ProviderName;
			}
		}
		#endregion

		#region DefaultProperties
		private class DefaultProperties
		{
			private readonly DataSourceItem _item;
			public DefaultProperties( DataSourceItem item )
			{
				_item = item;
			}

			[Category( "Data" )]
			[TypeConverter( typeof( DataProviderConverter ) )]
			public string ProviderName
			{
				get;
				set;
			}

			[Category( "Configuration" )]
			public string ConfigurationString
			{
				get { return _item.ConfigurationString; }
			}
		}

		public class DataProviderConverter : StringConverter
		{
			public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
			{
				return true;
			}

			public override TypeConverter.StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
			{
				// Offers the names of all registered providers; because the list is exclusive, the
				// property grid accepts only these values.
				var names = Program.DataHawk.DataSourceProviders.Select( p => p.Name );
				return new StandardValuesCollection( names.ToArray() );
			}

			public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
			{
				return true;
			}
		}
		#endregion
	}
}
