/*
 * Exposes a GridViewElement's format string through a separate object, passing each read and write
 * straight to the element given at construction.
 */
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Security.Permissions;
using System.Windows.Forms.Layout;
using System.Runtime.Serialization.Formatters.Binary;

namespace lanriZo.DataHawk.AddIns.View
{
    public class GridViewProperties
    {
        /// <summary>
        /// Set only by the constructor, so every FormatString access reaches this same element.
        /// </summary>
        private GridViewElement _element;
        public GridViewProperties(GridViewElement element)
        {
            _element = element;
        }

        public string FormatString
        {
            get { return _element.FormatString; }
            set { _element.FormatString = value; }
        }
    }
}
