/*
 * String converter that limits a property to two fixed choices, "UserInput" and "TableView",
 * offered as a drop-down in the property grid.
 */
using System.ComponentModel;

namespace lanriZo.DataHawk.ScriptEditor.PropertyEditors
{
    public class SourceConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(new[]
                                                                  {
                                                                      "UserInput",
                                                                      "TableView"
                                                                  });
        }
        /// <summary>
        /// Exclusive means only the listed values are allowed; the context argument is ignored, so
        /// every property gets the same list.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
