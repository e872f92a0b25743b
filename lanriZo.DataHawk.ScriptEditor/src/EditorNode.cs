/*
 * Binds a script element editor to a tree node and keeps the node's text, children and context
 * menu in step with that editor. Children are rebuilt from the editor's ElementEditorsProvider
 * when the node is built and again whenever the editor raises EditorsChanged. After a rebuild, the
 * child whose editor is AutoSelectEditor gets selected. The menu is rebuilt each time it opens, so
 * its add, remove and action items follow the editor's current state. Adding creates and selects a
 * new child node; removing drops this node only if RemoveBehavior.Remove returns true.
 */
using System;
using System.Windows.Forms;
using lanriZo.DataHawk.API.Script;

namespace lanriZo.DataHawk.ScriptEditor
{
    /// <summary>
    /// The tree node of one editor: its children are the editors that the editor's provider gives,
    /// its context menu the editor's add, remove and other actions.
    /// </summary>
    public class EditorNode : TreeNode
    {
        public EditorNode(IScriptElementEditor editor, string text)
            : base(text)
        {
            Editor = editor;
            editor.EditorsChanged += Editor_EditorsChanged;
            // Text is read back from the editor on each change, so renaming an element renames its
            // node.
            editor.TextChanged += (sender, e) => Text = Editor.Text;
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Opening += (sender, e) => BuildMenu();
            BuildMenu();
            BuildChildren();
        }

        public IScriptElementEditor Editor { get; private set; }

        private void Editor_EditorsChanged(object sender, EventArgs e)
        {
            // The rebuild creates new node objects, which drops the old children and any selection
            // among them; the loop below selects again.
            BuildChildren();
            // TreeView is null until this node is part of a tree, and no child is auto-selected
            // before then.
            if (Editor.AutoSelectEditor == null || TreeView == null)
                return;
            foreach (EditorNode node in Nodes)
            {
                if (node.Editor == Editor.AutoSelectEditor)
                    TreeView.SelectedNode = node;
            }
        }

        private void BuildChildren()
        {
            // Each rebuild replaces every child, including nodes added through AddChild_Click.
            Nodes.Clear();
            if (Editor.ElementEditorsProvider == null)
                return;
            foreach (var child in Editor.ElementEditorsProvider.GetEditors())
            {
                Nodes.Add(new EditorNode(child, child.Text));
            }
        }

        private void BuildMenu()
        {
            ContextMenuStrip.Items.Clear();
            if (Editor.AddChildBehavior != null)
                ContextMenuStrip.Items.Add(Editor.AddChildBehavior.Caption, null, AddChild_Click);
            if (Editor.RemoveBehavior != null)
                ContextMenuStrip.Items.Add("Remove", null, Remove_Click);
            if (Editor.EditorActions != null)
            {
                foreach (var action in Editor.EditorActions)
                {
                    // Since C# 5 each foreach iteration captures its own action variable, so each
                    // item runs its own action.
                    var item = ContextMenuStrip.Items.Add(action.Name, null, (sender, e) => action.DoAction());
                    // Enabled is read when the menu is built, which happens again each time the
                    // menu opens.
                    item.Enabled = action.Enabled;
                }
            }
        }

        private void AddChild_Click(object sender, EventArgs e)
        {
            var child = Editor.AddChildBehavior.AddChild();
            var node = new EditorNode(child, child.Text);
            Nodes.Add(node);
            if (TreeView != null)
                TreeView.SelectedNode = node;
        }

        private void Remove_Click(object sender, EventArgs e)
        {
            // If Remove returns false, the node stays in the tree.
            if (Editor.RemoveBehavior.Remove())
                Remove();
        }
    }
}
