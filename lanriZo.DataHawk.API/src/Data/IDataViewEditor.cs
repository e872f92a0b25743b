/*
 * Named editor contract holding an untyped properties object and an array of editor items.
 */
namespace lanriZo.DataHawk.API.Data
{
    public interface IDataViewEditor
    {
        string EditorName { get; }

        object Properties { get; set; }

        DataViewEditorItem[] Items { get; set; }
    }
}
