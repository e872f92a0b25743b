/*
 * Shows a script's parts as a tree beside a panel that hosts the editor control of the selected
 * node. SetContext rebuilds the tree with three root EditorNodes: configuration, parameters and
 * queries. Selecting a node swaps its editor's control into the panel. EditorNode supplies the
 * child nodes and context menus.
 */
using System.Windows.Forms;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.ScriptEditor.ElementEditors;

namespace lanriZo.DataHawk.ScriptEditor
{
    /// <summary>
    /// Designs a script: its parts in a tree on the left, the selected part's editor on the right.
    /// </summary>
    public class Editor : UserControl, IScriptEditor
    {
        private readonly TreeView _tree;
        private readonly Panel _editorPanel;

        public Editor()
        {
            _tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            _tree.AfterSelect += Tree_AfterSelect;
            // Selecting on every mouse click, right clicks too, makes a context menu open on the
            // node that is shown selected, with its editor shown.
            _tree.NodeMouseClick += (sender, e) => _tree.SelectedNode = e.Node;
            _editorPanel = new Panel { Dock = DockStyle.Fill };
            // SplitterDistance is in pixels, so the tree starts 60 pixels wide.
            var split = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 60 };
            split.Panel1.Controls.Add(_tree);
            split.Panel2.Controls.Add(_editorPanel);
            Controls.Add(split);
        }

        public IScriptAdapter ScriptAdapter { get; set; }

        public Control Control
        {
            get { return this; }
        }

        public void SetContext(ScriptContext context)
        {
            // Clearing first makes a later call replace the tree instead of adding a second set of
            // roots.
            _tree.Nodes.Clear();
            _tree.Nodes.Add(new EditorNode(new ConfigurationEditor(context), "Configuration"));
            _tree.Nodes.Add(new EditorNode(new ParameterCollectionEditor(context), "Parameters"));
            _tree.Nodes.Add(new EditorNode(new QueryCollectionEditor(context), "Queries"));
        }

        private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The panel is cleared before the lookup, so a node without a control leaves it empty
            // instead of showing the previous editor.
            _editorPanel.Controls.Clear();
            var node = e.Node as EditorNode;
            var control = node == null ? null : node.Editor.GetControl();
            if (control != null)
            {
                control.Dock = DockStyle.Fill;
                _editorPanel.Controls.Add(control);
            }
        }
    }
}
