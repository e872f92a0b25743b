/*
 * Shows a query's result table in a read-only grid and makes the selected row the view's context.
 * The provider creates the GridViewElement settings, a property-grid editor for them and a
 * GridView bound to that element. When data loads, GridView applies the element's FormatString to
 * every cell and sets Context.Data from the first row. Each later selection change replaces that
 * data with the chosen row's values as text and raises ContextUpdated. Context must be set before
 * LoadData or any selection change, because UpdateContext writes to it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Data;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.API.ScriptEngine;
using lanriZo.DataHawk.Core;

namespace lanriZo.DataHawk.AddIns.View
{
    /// <summary>
    /// Shows a table in a grid; the current row's values, by column name, are the view's context.
    /// </summary>
    public class GridViewProvider : DataViewProviderBase, IDataViewProvider
    {
        public override ScriptElement CreateElement()
        {
            return new GridViewElement(HostApplication);
        }

        public override IScriptElementEditor CreateEditor(ScriptContext scriptContext, ScriptElement element)
        {
            // The cast throws InvalidCastException unless the element is a GridViewElement, such
            // as one made by CreateElement.
            return new GridViewEditor(scriptContext, (GridViewElement)element);
        }

        public override IDataView CreateView(IScriptEngine engine, ScriptElement element)
        {
            return new GridView((GridViewElement)element);
        }
    }

    public class GridViewEditor : PropertyGridEditor
    {
        public GridViewEditor(ScriptContext context, GridViewElement element)
            : base(context, "Grid View")
        {
            SetProperties(new GridViewProperties(element));
        }
    }

    public class GridView : IDataView
    {
        private readonly DataGridView _grid;
        private readonly GridViewElement _element;

        public GridView(GridViewElement element)
        {
            _element = element;
            // FullRowSelect with MultiSelect off keeps a single current row, which is the row the
            // context describes.
            _grid = new DataGridView
                        {
                            ReadOnly = true,
                            AllowUserToAddRows = false,
                            AllowUserToDeleteRows = false,
                            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                            MultiSelect = false,
                        };
            _grid.SelectionChanged += Grid_SelectionChanged;
        }

        public Control ViewControl
        {
            get { return _grid; }
        }

        public IViewContext Context { get; set; }

        public event EventHandler ContextUpdated;

        /// <summary>
        /// The first row is current until the user selects another.
        /// </summary>
        public void LoadData(DataTable data)
        {
            // The format is set before binding, so cells use it from their first drawing.
            _grid.DefaultCellStyle.Format = _element.FormatString;
            _grid.DataSource = data;
            // An empty table gives an empty dictionary rather than leaving the previous table's
            // values in place.
            UpdateContext(data.Rows.Count > 0 ? data.Rows[0] : null);
        }

        public void Show()
        {
            _grid.Show();
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            // CurrentRow can be null, for example while the grid rebinds; DataBoundItem is a
            // DataRowView when the source is a DataTable.
            var row = _grid.CurrentRow == null ? null : _grid.CurrentRow.DataBoundItem as DataRowView;
            // With no row, the context keeps its last values instead of being emptied.
            if (row != null)
                UpdateContext(row.Row);
        }

        private void UpdateContext(DataRow row)
        {
            var data = new Dictionary<string, string>();
            if (row != null)
            {
                foreach (DataColumn column in row.Table.Columns)
                {
                    // Each value goes through ToString, so DBNull becomes an empty string; columns
                    // Id=7 and Name=Ann give {"Id":"7","Name":"Ann"}.
                    data[column.ColumnName] = row[column].ToString();
                }
            }
            // A new dictionary replaces the old one, so code that still holds the old one keeps
            // seeing the old row.
            Context.Data = data;
            if (ContextUpdated != null)
                ContextUpdated(this, EventArgs.Empty);
        }
    }
}
