/*
 * Adapts the script configuration for a property grid, where each property reads and writes the
 * configuration object directly. AutoRunQuery maps the stored auto-run element to the text
 * "<None>", "<Custom>" or a query name and back, then raises AutoRunQueryChanged; GetQueryList
 * builds that set of choices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.ScriptEditor.PropertyEditors;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class ConfigurationProperties : IQueryListProvider
    {
        readonly ScriptContext _context;
        readonly API.Model.ScriptConfiguration _config;

        public ConfigurationProperties(ScriptContext context)
        {
            _context = context;
            _config = context.Script.Configuration;
        }


        /// <summary>
        /// Raised after every set of AutoRunQuery, even when the value is unchanged;
        /// ConfigurationEditor rebuilds itself on it.
        /// </summary>
        public event EventHandler AutoRunQueryChanged;
        #region Properties


        [Description("Specifies the title of the DataHawk Explorer application when script is loaded.")]
        [Category("General")]
        public string Title
        {
            get { return _config.Title; }
            set { _config.Title = value; }
        }


        [Description("Show execute view when opening the script.")]
        [Category]
        public bool StartInExecuteMode
        {
            get { return _config.StartInExecuteMode; }
            set { _config.StartInExecuteMode = value; }
        }


        [Category("General")]
        [Description("Specifies which query will be run automatically after script is loaded.")]
        [TypeConverter(typeof(QueryListConverter))]
        public string AutoRunQuery
        {
            // A null element means no auto-run, an element with a null Ref carries its own
            // statement and data set, and otherwise Ref holds a query name.
            get 
            {
                if (_config.AutoRunQuery == null)
                    return "<None>";

                if (_config.AutoRunQuery.Ref == null)
                    return "<Custom>";

                return _config.AutoRunQuery.Ref; 
            }
            set
            {
                // The markers are compared as exact strings, so a query named "<None>" or
                // "<Custom>" is treated as the marker.
                if (value == "<None>")
                    _config.AutoRunQuery = null;

                else if (value == "<Custom>")
                {
                    // Custom always replaces the previous element with a new one holding fresh
                    // Statement and DataSet objects for the sub-editor.
                    _config.AutoRunQuery = new AutoRunQueryElement(_context.Host);
                    _config.AutoRunQuery.Statement = new StatementElement(_context.Host);
                    _config.AutoRunQuery.DataSet = new DataSetElement(_context.Host);
                }
                else
                {
                    // Any other text is stored as a reference by name and is not checked against
                    // the script's queries.
                    _config.AutoRunQuery = new AutoRunQueryElement(_context.Host);
                    _config.AutoRunQuery.Ref = value;
                }

                if (AutoRunQueryChanged != null)
                    AutoRunQueryChanged(this, new EventArgs());
            }
        }


        #endregion



        public IEnumerable<string> GetQueryList()
        {
            // Example: queries B and A give <None>, A, B, <Custom>; sorting runs before the
            // markers are added, so the markers stay at the ends.
            var list = new List<string>(
                 _context.Script.Queries.Select(q => q.Name)
                 );

            list.Sort(CompareQueryName);
            list.Add("<Custom>");
            list.Insert(0, "<None>");

            return list;
        }


        int CompareQueryName(string a, string b)
        {
            // Uses culture-sensitive comparison; a query with no name yet sorts first.
            return string.Compare(a, b);
        }
    }
}
