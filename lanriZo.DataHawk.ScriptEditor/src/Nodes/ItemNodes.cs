using System.Windows.Forms;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;

namespace lanriZo.DataHawk.ScriptEditor.Nodes
{
    /// <summary>
    /// Tree node of a script's part, with a context menu of its own.
    /// </summary>
    public abstract class ItemNode : TreeNode
    {
        protected ItemNode(ScriptContext context, string text)
            : base(text)
        {
            Context = context;
        }

        public ScriptContext Context { get; private set; }

        protected MenuItem AddContextMenuItem(string text)
        {
            if (ContextMenu == null)
                ContextMenu = new ContextMenu();
            return ContextMenu.MenuItems.Add(text);
        }

        protected void AddChildNode(TreeNode node)
        {
            Nodes.Add(node);
        }
    }

    /// <summary>
    /// Node whose grid object is a TProperties over its object.
    /// </summary>
    public abstract class ItemNode<TObject, TProperties> : ItemNode<TObject>, IObjectNode
    {
        protected ItemNode(ScriptContext context, TObject element, string text)
            : base(context, element, text)
        {
        }

        public TProperties Properties { get; protected set; }

        object IObjectNode.Properties
        {
            get { return Properties; }
        }

        protected virtual void OnPropertyChanged()
        {
            // A node that shows a property of its object overrides this to follow its changes.
        }
    }

    public class LayoutPanelNode : ItemNode<LayoutPanelElement>
    {
        public LayoutPanelNode(ScriptContext context, LayoutPanelElement element)
            : base(context, element, element.Name)
        {
        }
    }
}
