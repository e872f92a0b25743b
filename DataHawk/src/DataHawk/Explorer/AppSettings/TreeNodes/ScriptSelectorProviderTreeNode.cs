/*
 * Tree node that shows one script selector provider by name and exposes a property object for
 * editing. When the provider has no instance, a wrapper exposes its name, type name and
 * configuration string through getters only. Otherwise the instance's own properties are shown. A
 * Remove context menu item detaches the node and then raises the removal notification.
 */
using System;
using System.Windows.Forms;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Script;

namespace DataHawk.Explorer.AppSettings.TreeNodes
{
    public class ScriptSelectorProviderTreeNode : PropertyPageTreeNode
    {
        private ScriptSelectorProviderInfo _provider;

        public ScriptSelectorProviderInfo ProviderItem
        {
            get { return _provider; }
        }

        public ScriptSelectorProviderTreeNode(ScriptSelectorProviderInfo provider)
        {
            _provider = provider;
            Text = _provider.Name;
            if (_provider.Instance == null)
            {
                Properties = new DefaultProperties(_provider);
            }
            else
            {
                Properties = _provider.Instance.Properties;
            }
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.Add(GetRemoveMenu());
        }

        private ToolStripMenuItem GetRemoveMenu()
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem("Remove");
            menuItem.Click += new EventHandler(Remove_Click);
            return menuItem;
        }

        private void Remove_Click(object sender, EventArgs e)
        {
            // The node is detached before OnNodeRemoved runs, so handlers see it already out of
            // the tree.
            Remove();
            OnNodeRemoved();
        }

        public override void SaveChanges()
        {
            // Without an instance, nothing is written back, including a rename, since the wrapper
            // only reads from the provider.
            if (_provider.Instance != null)
            {
                _provider.Name = Text;
                _provider.Instance.Properties = Properties;
            }
        }

        /// <summary>
        /// A rename changes Text, which SaveChanges copies into the provider's Name when an
        /// instance exists.
        /// </summary>
        public override bool IsAllowRename
        {
            get
            {
                return true;
            }
        }

        private class DefaultProperties
        {
            private readonly ScriptSelectorProviderInfo _item;

            public DefaultProperties(ScriptSelectorProviderInfo item)
            {
                _item = item;
            }

            public string ProviderName { get { return _item.Name; } }
            public string TypeName { get { return _item.TypeName; } }
            public string ConfigurationString { get { return _item.ConfigurationString; } }
        }

    }
}
