/*
 * A tree node for one data provider entry, shown under the entry's name with a Remove context
 * menu. An entry with a live instance exposes that instance's Properties for editing, and on
 * SaveChanges the node text and the edited properties are written back to it. An entry whose
 * instance failed to load shows a DefaultProperties view instead, which has only getters for the
 * stored name, type and configuration string. Clicking Remove detaches the node and raises
 * NodeRemoved so the parent node can record the change.
 */
using System.Windows.Forms;
using DataHawk.Explorer.AppSettings.Controls;
using lanriZo.DataHawk.API;


namespace DataHawk.Explorer.AppSettings.TreeNodes
{
    public class DataProviderTreeNode : PropertyPageTreeNode
    {
        private DataProviderInfo _provider; 

        public DataProviderInfo DataProviderItem { get { return _provider; } }

        public DataProviderTreeNode(DataProviderInfo provider)
        {
            _provider = provider;
            Text = _provider.Name;

            if (_provider.Instance == null)
                base.Properties = new DefaultProperties(_provider);
            else
                base.Properties = _provider.Instance.Properties;

            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.Add(GetRemoveMenu());
        }

        private ToolStripMenuItem GetRemoveMenu()
        {
            var menu = new ToolStripMenuItem("Remove");
            menu.Click += Remove_Click;
            return menu;
        }

        private void Remove_Click(object sender, System.EventArgs e)
        {
            // The node is detached from the tree first, and then NodeRemoved is raised for the
            // parent node's handler.
            Remove();
            OnNodeRemoved();
        }

        public override void SaveChanges()
        {
            // An entry without an instance keeps its loaded name and configuration, because its
            // properties view is the getter-only wrapper.
            if (_provider.Instance != null)
            {
                _provider.Name = Text;
                _provider.Instance.Properties = base.Properties;
            }
        }

        public override bool IsAllowRename
        {
            get 
            { 
                // Renaming is refused while any data source names this provider in ProviderName,
                // because data sources find their provider by that name.
                return !Program.DataHawk.DataSources.Exists(i => i.ProviderName == _provider.Name);
            }
        }

        private class DefaultProperties
        {
            private readonly DataProviderInfo _item;

            public DefaultProperties(DataProviderInfo item)
            {
                _item = item;
            }

            public string ProviderName { get { return _item.Name; } }
            public string TypeName { get { return _item.TypeName; } }
            public string ConfigurationString { get { return _item.ConfigurationString; } }
        }
    }
}
