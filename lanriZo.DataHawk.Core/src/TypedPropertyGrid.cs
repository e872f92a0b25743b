using System.Windows.Forms;

namespace lanriZo.DataHawk.Core
{
    /// <summary>
    /// The control of TypedPropertyGridEditor: the type pages in a combo box above a property grid.
    /// </summary>
    public class TypedPropertyGrid : UserControl
    {
        public ComboBox cboPages;
        public PropertyGrid propertyGrid1;

        public TypedPropertyGrid()
        {
            cboPages = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            propertyGrid1 = new PropertyGrid { Dock = DockStyle.Fill };
            Controls.Add(propertyGrid1);
            Controls.Add(cboPages);
        }
    }
}
