/*
 * Tree node titled "Layout" that adds one LayoutPanelNode child for each layout panel in the
 * script, in list order, and offers an "Add Panel" context menu item whose click goes to
 * AddPanel_Click.
 */
using System;
using System.Windows.Forms;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;

namespace lanriZo.DataHawk.ScriptEditor.Nodes
{
    public class LayoutNode : ItemNode
    {
        readonly MenuItem _addPanelMenuItem;

        public LayoutNode(ScriptContext context)
            : base(context, "Layout")
        {

            _addPanelMenuItem = AddContextMenuItem("Add Panel");
            _addPanelMenuItem.Click += AddPanel_Click;

            foreach (LayoutPanelElement panelElement in context.Script.LayoutPanels)
            {
                AddChildNode(new LayoutPanelNode(Context, panelElement));
            }
        }




        void AddPanel_Click(object sender, EventArgs e)
        {

        }
    }
}
