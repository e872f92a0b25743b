/*
 * Exposes a parameterized element's Format text to a property grid, under the General category and
 * edited in TextTypeEditor's dialog. The property reads and writes the element directly, so an
 * edit in the grid changes the element at once.
 */
using System.ComponentModel;
using System.Drawing.Design;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.Core.TypeEditors;
using lanriZo.DataHawk.ScriptEditor.Nodes;

namespace lanriZo.DataHawk.ScriptEditor
{
    /// <summary>
    /// The grid object of a statement: its text, edited in a text dialog.
    /// </summary>
    public class ParameterizedElementProperties : PropertiesAdapterBase<ParameterizedElement>
    {
        public ParameterizedElementProperties(ParameterizedElement element)
        {
            Object = element;
        }

        [Category("General")]
        [Description("The statement; {@Name} stands for a parameter's value.")]
        [Editor(typeof(TextTypeEditor), typeof(UITypeEditor))]
        public string Format
        {
            get { return Object.Format; }
            set { Object.Format = value; }
        }
    }
}
