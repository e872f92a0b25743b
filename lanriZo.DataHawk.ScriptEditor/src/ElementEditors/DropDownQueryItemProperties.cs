/*
 * Wraps a drop-down item query element so its key and text column names can be edited as General
 * properties; each property reads and writes the element directly, keeping no copy.
 */
using System.ComponentModel;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.ScriptEditor.PropertyEditors;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class DropDownQueryItemProperties
    {
        private readonly DropDownItemQueryElement _element;

        public DropDownQueryItemProperties(DropDownItemQueryElement element)
        {
            // No null check here, so a null element fails only when a property is first read or
            // written.
            _element = element;
        }

        [Category("General"), Description("Specifies the column name contains the values to be used in the queries")]
        public string KeyColumn
        {
            get { return _element.KeyColumnName; }
            // The name is stored as given, with no check that such a column exists.
            set { _element.KeyColumnName = value; }
        }

        [Category("General"), Description("Specifies the column name that contains values to be displayed on the UI")]
        public string TextColumn
        {
            get { return _element.TextColumnName; }
            set { _element.TextColumnName = value; }
        }
    }
}
