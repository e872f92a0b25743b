using System.ComponentModel;

namespace lanriZo.DataHawk.ScriptEditor.PropertyEditors
{
    /// <summary>
    /// Says that standard values are supported but returns none, so the grid is left with a
    /// free-text box.
    /// </summary>
    public class LayoutPanelListConverter : StringConverter
    {
        //Indicates whether this object supports a standard set of values
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return null;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;  //allow the editing of the textbox
        }
    }
}
