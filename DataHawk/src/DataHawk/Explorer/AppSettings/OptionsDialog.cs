/*
 * Builds a settings tree with one root per configuration selection and shows the selected node's
 * control in the right-hand panel. Renames go through the node, so it can react to its new title.
 * OK first validates every configuration node. Only when all pass are their changes saved, the
 * host's configuration written once, and the dialog closed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DataHawk.Explorer.AppSettings
{
    /// <summary>
    /// Tools ▸ Options: the settings tree of data sources and add-ons. OK applies and saves them
    /// once every node validates; Cancel leaves the host as it was.
    /// </summary>
    public class OptionsDialog : Form
    {
        private readonly TreeView _tree;
        private readonly Panel _page;

        public OptionsDialog()
        {
            Text = "Options";
            ClientSize = new System.Drawing.Size(700, 450);
            StartPosition = FormStartPosition.CenterParent;
            _tree = new TreeView { Dock = DockStyle.Left, Width = 230, LabelEdit = true, HideSelection = false };
            _tree.AfterSelect += Tree_AfterSelect;
            _tree.NodeMouseClick += (sender, e) => { if (e.Button == MouseButtons.Right) _tree.SelectedNode = e.Node; };
            _tree.BeforeLabelEdit += Tree_BeforeLabelEdit;
            _tree.AfterLabelEdit += Tree_AfterLabelEdit;
            // There are two roots, general and add-on settings, and each supplies its own title
            // and child nodes.
            foreach (IConfigurationSelection selection in new IConfigurationSelection[] { new GeneralConfiguration(), new AddOnConfiguration() })
            {
                var root = new TreeNode(selection.Title);
                root.Nodes.AddRange(selection.GetConfigurationNodes());
                _tree.Nodes.Add(root);
            }
            _tree.ExpandAll();
            _page = new Panel { Dock = DockStyle.Fill };
            var ok = new Button { Text = "OK" };
            // OK carries no DialogResult of its own, so a failed validation leaves the dialog
            // open.
            ok.Click += (sender, e) => { if (ApplyChanges()) DialogResult = DialogResult.OK; };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // Docking runs from the last added control back: the buttons take the bottom strip,
            // the tree takes the left side of what remains, and the page fills the rest.
            Controls.Add(_page);
            Controls.Add(_tree);
            Controls.Add(buttons);
            CancelButton = cancel;
        }

        private IEnumerable<ConfigurationTreeNode> ConfigurationNodes
        {
            // Only direct children of each root that are ConfigurationTreeNodes take part in
            // validation and saving.
            get { return _tree.Nodes.Cast<TreeNode>().SelectMany(root => root.Nodes.OfType<ConfigurationTreeNode>()); }
        }

        /// <summary>
        /// Saves the settings and the configuration only when every node validates.
        /// </summary>
        internal bool ApplyChanges()
        {
            // All stops at the first node that fails, so later nodes are not validated and nothing
            // is saved.
            var nodes = ConfigurationNodes.ToList();
            if (!nodes.All(n => n.ValidateInput()))
                return false;
            foreach (var node in nodes)
            {
                node.SaveChanges();
            }
            Program.DataHawk.SaveConfiguration();
            return true;
        }

        private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            _page.Controls.Clear();
            var node = e.Node as UIConfigTreeNode;
            if (node != null && node.ConfigurationControl != null)
            {
                node.ConfigurationControl.Dock = DockStyle.Fill;
                _page.Controls.Add(node.ConfigurationControl);
            }
        }

        /// <summary>
        /// Renaming is offered only to configuration nodes that allow it; others cancel the edit
        /// before it starts.
        /// </summary>
        private void Tree_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            var node = e.Node as ConfigurationTreeNode;
            if (node == null || !node.IsAllowRename)
                e.CancelEdit = true;
            else
                node.BeginLabelEdit();
        }

        private void Tree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            var node = (ConfigurationTreeNode)e.Node;
            // The tree's own label update is cancelled and Text is set by hand. A null label from
            // an aborted edit keeps the old text, while EndLabelEdit and TitleUpdated still run.
            e.CancelEdit = true;
            if (e.Label != null)
                node.Text = e.Label;
            node.EndLabelEdit();
            node.TitleUpdated(node.Text);
        }
    }
}
