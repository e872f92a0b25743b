/*
 * Event data for a selected row, holding a DataRow.
 */
namespace lanriZo.DataHawk.API.Data
{
    public class RowSelectedEventArgs
    {
        System.Data.DataRow Row { get; set; }
    }
}
