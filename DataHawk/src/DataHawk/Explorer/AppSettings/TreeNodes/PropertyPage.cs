using System.Windows.Forms;

namespace DataHawk.Explorer.AppSettings.TreeNodes
{
    /// <summary>
    /// Shows a settings object in a property grid.
    /// </summary>
    public class PropertyPage : UserControl
    {
        private readonly PropertyGrid _grid = new PropertyGrid { Dock = DockStyle.Fill };

        public PropertyPage()
        {
            Controls.Add(_grid);
        }

        public object Properties
        {
            get { return _grid.SelectedObject; }
            set { _grid.SelectedObject = value; }
        }
    }
}
