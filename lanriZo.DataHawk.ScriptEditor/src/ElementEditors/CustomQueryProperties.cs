/*
 * Exposes a query's data source name as an editable General property and, as an
 * IDataSourceListProvider, returns the names of the host's data sources sorted for display.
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
    public class CustomQueryProperties : QueryProperties,IDataSourceListProvider
    {
        public CustomQueryProperties(ScriptContext context, QueryElement query, QueryTitleProvider titleProvider) : base(context, query, titleProvider)
        {
        }

        [Category("General"), Description("Specifies the name of the connection to use for the query.")]
        [TypeConverter(typeof(DataSourceListConverter))]
        public string DataSource
        {
            // Reads and writes go straight to the query element, with no validation of the name.
            get { return _query.DataSource; }
            set { _query.DataSource = value; }
        }

        public IEnumerable<string> GetDataSourceList()
        {
            // Copies the names into a new list, so sorting leaves the host's collection untouched;
            // duplicates are kept.
            var values=new List<string>(from q in _context.Host.DataSources select q.Name);
            // Order follows the current culture, so it can differ between user locales.
            values.Sort(StringComparer.CurrentCulture);
            return values;
        }
    }
}
