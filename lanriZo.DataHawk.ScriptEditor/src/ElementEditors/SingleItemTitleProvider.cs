/*
 * Sets a drop-down item editor's title from a single-item element's Text and Key.
 */
using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class SingleItemTitleProvider
    {
        readonly DropDownItemEditor _editor;

        public SingleItemTitleProvider(DropDownItemEditor editor)
        {
            _editor = editor;
        }

        public void UpdateText(DropDownSingleItemElement element)
        {
            // Examples: Text "Red" with Key "R" gives "Red [R]"; Key "R" alone gives "R"; with
            // both null or empty the title is "Item".
            if (!string.IsNullOrEmpty(element.Text) && !string.IsNullOrEmpty(element.Key))
                _editor.Text = string.Format("{0} [{1}]", element.Text, element.Key);
            else if (!string.IsNullOrEmpty(element.Text))
                _editor.Text = element.Text;
            else if (!string.IsNullOrEmpty(element.Key))
                _editor.Text = element.Key;
            else
                _editor.Text = "Item";
        }
    }
}
