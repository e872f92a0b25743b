/*
 * Contract for a view that loads a DataTable, exposes its WinForms control, carries a view context
 * and raises ContextUpdated; it also declares the row-selected handler type.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace lanriZo.DataHawk.API.Data
{
    public delegate void RowSelectedEventHandler(object sender, RowSelectedEventArgs args);

    public interface IDataView
    {
        void LoadData(DataTable data);

        void Show();

        Control ViewControl { get; }

        IViewContext Context { get; set; }

        event EventHandler ContextUpdated;
    }
}
