/*
 * Settings child node for one data view provider, with a property page and a Remove context menu.
 * If the provider has a live instance, the page edits that instance's properties, and saving
 * writes the node text back as the provider name. Without an instance, the page shows a
 * getter-only view of the stored name, type and configuration string, and saving changes nothing.
 */
using System;
using System.Windows.Forms;

using lanriZo.DataHawk.API;

namespace DataHawk.Explorer.AppSettings.TreeNodes
{
	public class DataViewProviderTreeNode : PropertyPageTreeNode
	{
		private DataViewProviderInfo _provider;

		public DataViewProviderInfo ProviderInfo { get { return _provider; } }

		public DataViewProviderTreeNode(DataViewProviderInfo provider)
		{
			_provider = provider;

			Text = _provider.Name;

			if (_provider.Instance != null)
			{
				Properties = _provider.Instance.Properties;
			}
			else
			{
				Properties = new DefaultProperties(_provider);
			}

			ContextMenuStrip = new ContextMenuStrip();
			ContextMenuStrip.Items.Add(GetRemoveMenu());
		}

		private ToolStripMenuItem GetRemoveMenu()
		{
			ToolStripMenuItem item = new ToolStripMenuItem("Remove");
			item.Click += new EventHandler(Remove_Click);
			return item;
		}

		void Remove_Click(object sender, EventArgs e)
		{
			Remove();
			// The node detaches itself first and then raises the event, so the parent can record
			// the removal.
			base.OnNodeRemoved();
		}

		public override void SaveChanges()
		{
			if(_provider.Instance != null)
			{
				_provider.Name = Text;
				_provider.Instance.Properties = Properties;
			}
		}

		public override bool IsAllowRename
		{
			get
			{
				// Renaming is blocked while any data source's ProviderName equals this provider's
				// current name.
				return !Program.DataHawk.DataSources.Exists((i) => { return i.ProviderName == _provider.Name; });
			}
		}

		private class DefaultProperties
		{
			private readonly DataViewProviderInfo _item;
			public DefaultProperties(DataViewProviderInfo item)
			{
				_item = item;
			}

			public string ProviderName { get { return _item.Name; } }
			public string TypeName { get { return _item.TypeName; } }
			public string ConfigurationString { get { return _item.ConfigurationString; } }
		}
	}
}
