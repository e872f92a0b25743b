/*
 * Renders a result table as tab-separated text in a read-only, monospace text box. The provider
 * hands out a settings element that stores nothing, an editor with no UI, and a new TextView that
 * uses neither the engine nor the element. TextView.LoadData empties the context's data. It then
 * writes a header line of column names, followed by one line per row, each ending in CRLF.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Data;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.API.ScriptEngine;
using lanriZo.DataHawk.Core;

namespace lanriZo.DataHawk.AddIns.View
{
    /// <summary>
    /// Shows a table as plain text: a header line, then a line per row.
    /// </summary>
    public class TextViewProvider : DataViewProviderBase, IDataViewProvider
    {
        public override ScriptElement CreateElement()
        {
            return new TextViewElement(HostApplication);
        }

        public override IScriptElementEditor CreateEditor(ScriptContext scriptContext, ScriptElement element)
        {
            return new NoUIEditor(scriptContext, "Text View");
        }

        public override IDataView CreateView(IScriptEngine engine, ScriptElement element)
        {
            return new TextView();
        }
    }

    /// <summary>
    /// The text view keeps no settings.
    /// </summary>
    public class TextViewElement : ScriptElement
    {
        public TextViewElement(IDataHawkHost host)
            : base(host, "DataView")
        {
        }

        protected override void WriteElementContent(XmlWriter writer)
        {
            // The text view keeps no settings.
        }

        protected override void ReadElementContent(XmlDataReader reader)
        {
            // The text view keeps no settings.
        }
    }

    public class TextView : IDataView
    {
        /// <summary>
        /// WordWrap off plus both scroll bars keeps each row on one line and scrolls sideways for
        /// wide tables.
        /// </summary>
        private readonly TextBox _textBox = new TextBox
                                                {
                                                    Multiline = true,
                                                    ReadOnly = true,
                                                    ScrollBars = ScrollBars.Both,
                                                    WordWrap = false,
                                                    Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F),
                                                };

        public Control ViewControl
        {
            get { return _textBox; }
        }

        public IViewContext Context { get; set; }

        public event EventHandler ContextUpdated;

        /// <summary>
        /// A text view has no current row, so its context holds no data.
        /// </summary>
        public void LoadData(DataTable data)
        {
            // Context must be set before this call. A new empty dictionary replaces its data, so
            // no row values from earlier data remain.
            Context.Data = new Dictionary<string, string>();
            var text = new StringBuilder();
            // Cast is needed because DataColumnCollection is not generic; for columns Id and Name
            // the header is "Id\tName\r\n".
            text.Append(string.Join("\t", data.Columns.Cast<DataColumn>().Select(c => c.ColumnName))).Append("\r\n");
            foreach (DataRow row in data.Rows)
            {
                // ItemArray follows column order, so values fall under their headers; a row of 7
                // and DBNull gives "7\t\r\n".
                text.Append(string.Join("\t", row.ItemArray.Select(v => v.ToString()))).Append("\r\n");
            }
            // A multiline TextBox breaks lines at CRLF, which is why each line ends with "\r\n".
            _textBox.Text = text.ToString();
        }

        public void Show()
        {
            _textBox.Show();
        }
    }
}
