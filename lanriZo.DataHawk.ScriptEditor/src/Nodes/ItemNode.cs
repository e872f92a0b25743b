/*
 * Adds a typed Object to the tree node base, set from the element passed to the constructor;
 * subclasses may reassign it.
 */
using lanriZo.DataHawk.API.Script;

namespace lanriZo.DataHawk.ScriptEditor.Nodes
{
    public abstract class ItemNode<TObject> : ItemNode
    {
        protected ItemNode(ScriptContext context, TObject element, string text)
            : base(context, text)
        {
            Object = element;
        }

        public TObject Object { get; protected set; }
    }
}
