/*
 * Two item node types for parameterized data. The non-generic one fixes the types to
 * ParameterizedElement and ParameterizedElementProperties, and one constructor uses a single image
 * for both the normal and the selected state. The generic one passes any object type through, with
 * a properties adapter over it that has a parameterless constructor.
 */
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.ScriptEditor.PropertyEditors;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.ScriptEditor.Nodes;

namespace lanriZo.DataHawk.ScriptEditor.Nodes
{
    public class ParameterizedElementNode : ItemNode<ParameterizedElement, ParameterizedElementProperties>
    {
        public ParameterizedElementNode(ScriptContext context, ParameterizedElement element, string text)
            : base(context, element, text)
        {

        }


        public ParameterizedElementNode(ScriptContext context, ParameterizedElement element, string text, string imageKey)
            : base(context, element, text)
        {
            ImageKey = imageKey;
            SelectedImageKey = imageKey;
        }

    }

    public class ParameterizedElementNode<TObject, TProperties> : ItemNode<TObject, TProperties>
        where TProperties : PropertiesAdapterBase<TObject>, new()
    {
        public ParameterizedElementNode(ScriptContext context, TObject param, string text)
            : base(context, param, text)
        {

        }
    }
}
