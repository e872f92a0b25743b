/*
 * Holds an untyped properties object for one item of a data view editor.
 */
namespace lanriZo.DataHawk.API.Data
{
    public class DataViewEditorItem
    {
        public object Properties { get; set; }
    }
}
