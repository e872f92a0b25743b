/*
 * Offers a fixed property-grid drop-down whose only choice is "GridView"; it is marked exclusive,
 * so the grid shows the list without a free-text box.
 */
using System.ComponentModel;

namespace lanriZo.DataHawk.ScriptEditor.PropertyEditors
{
    public class DataViewTypeConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(new string[] {"GridView"});
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
