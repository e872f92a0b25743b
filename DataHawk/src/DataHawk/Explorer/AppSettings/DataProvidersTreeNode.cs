/*
 * A settings tree node that lists the configured data providers and holds additions and removals
 * until SaveChanges applies them to Program.DataHawk.DataSourceProviders. Its AddOnSetup control
 * raises AddOnSelected when a provider type is picked, and the handler creates an instance of that
 * type and adds a child node for it. When a child node is removed, it reports back through
 * NodeRemoved, and the handler either cancels a pending addition or queues a deletion.
 * ValidateInput rejects duplicate node texts before anything is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataHawk.Explorer;
using DataHawk.Explorer.AppSettings.Controls;
using DataHawk.Explorer.AppSettings.TreeNodes;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Data;

namespace DataHawk.Explorer.AppSettings
{
    public class DataProvidersTreeNode : UIConfigTreeNode
    {
        private AddOnSetup _control;
        /// <summary>
        /// Providers that were already in the host list when this node was built and that have been
        /// removed since. SaveChanges takes them out of the host list.
        /// </summary>
        private List<DataProviderInfo> _deleteList = new List<DataProviderInfo>();
        /// <summary>
        /// Providers created in this session that are not yet in the host list. Removing one of
        /// these only drops it from this list, so it never reaches the host.
        /// </summary>
        private List<DataProviderInfo> _newList = new List<DataProviderInfo>();

        public DataProvidersTreeNode() 
        {
            // Each node subscribes to NodeRemoved, as the nodes added in Control_AddOnSelected do.
            _control = new AddOnSetup(new DataProviderManager());
            _control.AddOnSelected += Control_AddOnSelected;

            Text = "Data Providers";
            foreach (var item in Program.DataHawk.DataSourceProviders) 
            {
                var node = new DataProviderTreeNode(item);
                node.NodeRemoved += Node_NodeRemoved;
                Nodes.Add(node);
            }
        }

        private void Control_AddOnSelected(object sender, AddOnActionEventArgs args)
        {
            // Only the Selected action creates a provider, and every other action type is ignored.
            if (args.ActionType == AddOnActionTypeEnum.Selected) 
            {
                // The add-on type is built with its parameterless constructor. Name defaults to
                // the short type name and TypeName to the assembly-qualified name, and
                // ConfigurationString stays unset.
                var provider = (IDataProvider) Activator.CreateInstance(args.AddOnType);
                if (provider == null) 
                    return;
        
                var item = new DataProviderInfo
                               {
                                   Instance = provider,
                                   Name = provider.GetType().Name,
                                   TypeName = provider.GetType().AssemblyQualifiedName,
                               };

                _newList.Add(item);
                var node = new DataProviderTreeNode(item);
                node.NodeRemoved += Node_NodeRemoved;
                Nodes.Add(node);
            }
        }

        private void Node_NodeRemoved(ConfigurationTreeNode sender, TreeNodeEventArgs e)
        {
            var node = e.Node as DataProviderTreeNode;
            if (node != null) 
            {
                // A provider created in this session is simply taken back out of the pending
                // additions, so SaveChanges neither adds nor removes it.
                if (_newList.Contains(node.DataProviderItem)) 
                {
                    _newList.Remove(node.DataProviderItem);
                } 
                else 
                {
                    // A provider that was loaded from the host list is queued, so that SaveChanges
                    // removes it.
                    _deleteList.Add(node.DataProviderItem);
                }
            }
        }

        public override bool ValidateInput()
        {
            var names = new List<string>();
            foreach (TreeNode node in Nodes) 
            {
                // The comparison is an exact, case-sensitive match on node text. For example, two
                // nodes both named SqlProvider fail the check, while SqlProvider and sqlprovider
                // pass.
                if (names.Contains(node.Text)) 
                {
                    MessageBox.Show("Duplicate data provider name found.", "Data Provider Configuration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                names.Add(node.Text);
            }

            return base.ValidateInput();
        }

        public override void SaveChanges()
        {
            // Deletions are applied to the host list first, and then the pending additions are
            // appended.
            foreach (var item in _deleteList) 
            {
                Program.DataHawk.DataSourceProviders.Remove(item);
            }

            foreach (var item in _newList) 
            {
                Program.DataHawk.DataSourceProviders.Add(item);
            }

            base.SaveChanges();
        }

        public sealed override UserControl ConfigurationControl
        {
            get { return _control; }
        }
    }
}
