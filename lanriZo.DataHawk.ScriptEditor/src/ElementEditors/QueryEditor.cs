/*
 * Edits a query element in a property grid. A query either references another query by name
 * through Ref or defines its own statement and data set; QueryEditor.Update picks the grid object
 * and child editor provider for whichever case holds and runs again whenever Ref is changed
 * through the grid. QueryEditorsProvider lists a statement editor and a data set editor for a
 * query without a reference, skipping parts that are null. QueryProperties supplies the names
 * offered for Ref and keeps the node caption in step with Name through QueryTitleProvider.
 */
using System.Linq;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.Core;
using lanriZo.DataHawk.ScriptEditor.PropertyEditors;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class QueryEditor : PropertyGridEditor
    {
        protected readonly ScriptContext _context;
        protected readonly QueryElement _query;
        private QueryProperties _properties;

        public QueryEditor(ScriptContext context, QueryElement query, string text)
            : base(context, text)
        {
            _context = context;
            _query = query;

            Update();
        }

        /// <summary>
        /// Falls back to the caption "Query" when the query has no name; the other constructor
        /// takes the caption as given.
        /// </summary>
        public QueryEditor(ScriptContext context, QueryElement query)
            : base(context, string.IsNullOrEmpty(query.Name) ? "Query" : query.Name)
        {
            _context = context;
            _query = query;

            Update();
        }

        private void Update()
        {
            QueryProperties properties;
            // An empty string and null both count as no reference.
            if (string.IsNullOrEmpty(_query.Ref))
            {
                ElementEditorsProvider = new QueryEditorsProvider(_context, _query);
                properties = new CustomQueryProperties(_context, _query, new QueryTitleProvider(this));
            }
            else
            {
                // A referencing query has no child editors of its own.
                ElementEditorsProvider = null;
                properties = new QueryProperties(_context, _query, new QueryTitleProvider(this));
            }

            // Each call makes a new properties object and subscribes to it, so every Ref change
            // rebuilds grid and children from the current state.
            properties.QueryReferenceChanged += QueryReferenceChanged;
            SetProperties(properties);
            UpdateEditors();
        }

        private void QueryReferenceChanged(object sender, System.EventArgs e)
        {
            Update();
        }
    }

    public class QueryTitleProvider
    {
        private readonly QueryEditor _editor;

        public QueryTitleProvider(QueryEditor editor)
        {
            _editor = editor;
        }

        public void UpdateTitle(QueryElement queryElement)
        {
            // Example: Name "Orders" with DisplayName "All orders" gives "Orders [All orders]"; a
            // null DisplayName gives just "Orders", while an empty one gives "Orders []".
            _editor.Text = queryElement.Name + (queryElement.DisplayName != null ? " [" + queryElement.DisplayName + "]" : "");
        }
    }

    public class QueryEditorsProvider : IElementEditorsProvider
    {
        private readonly ScriptContext _context;
        private readonly QueryElement _queryElement;

        public QueryEditorsProvider(ScriptContext context, QueryElement queryElement)
        {
            _context = context;
            _queryElement = queryElement;
        }

        public IScriptElementEditor[] GetEditors()
        {
            var editors = new System.Collections.Generic.List<IScriptElementEditor>();
            // Checked again here, so a provider created before a reference was set returns nothing
            // once Ref is filled.
            if (string.IsNullOrEmpty(_queryElement.Ref))
            {
                if (_queryElement.Statement != null)
                    editors.Add(new StatementEditor(_context, _queryElement.Statement));

                if (_queryElement.DataSet != null)
                    editors.Add(new DataSetEditor(_context, _queryElement.DataSet));
            }
            return editors.ToArray();
        }
    }

    public class QueryProperties : IQueryListProvider
    {
        protected readonly ScriptContext _context;
        protected readonly QueryElement _query;
        private readonly QueryTitleProvider _titleProvider;
        public event System.EventHandler QueryReferenceChanged;

        public QueryProperties(ScriptContext context, QueryElement query, QueryTitleProvider titleProvider)
        {
            _context = context;
            _query = query;
            _titleProvider = titleProvider;
        }

        public System.Collections.Generic.IEnumerable<string> GetQueryList()
        {
            // Example: queries A, C, B with this one named C give "<None>", A, B. Remove takes out
            // only the first entry equal to Name, so a duplicate name stays listed.
            var list = new System.Collections.Generic.List<string>(_context.Script.Queries.Select(q => q.Name));
            list.Remove(Name);
            list.Sort(CompareQueryName);

            // "<None>" is inserted after sorting so it stays at the top; the Ref setter maps it
            // back to null.
            list.Insert(0, "<None>");
            return list;
        }

        private int CompareQueryName(string a, string b)
        {
            // Uses culture-sensitive comparison; a query with no name yet sorts first.
            return string.Compare(a, b);
        }

        [System.ComponentModel.Description("Name of the query to reference. The names are limited to the specified in the master collection only.")]
        [System.ComponentModel.Category("General")]
        [System.ComponentModel.TypeConverter(typeof(PropertyEditors.QueryListConverter))]
        public string Ref
        {
            // An empty reference is shown as "<None>" so the grid value matches the first list
            // entry.
            get { return string.IsNullOrEmpty(_query.Ref) ? "<None>" : _query.Ref; }
            set
            {
                _query.Ref = value == "<None>" ? null : value;
                if (QueryReferenceChanged != null)
                    QueryReferenceChanged(this, new System.EventArgs());
            }
        }

        [System.ComponentModel.Category("General")]
        [System.ComponentModel.Description("Specifies the name of the query.")]
        public string Name
        {
            get { return _query.Name; }
            set
            {
                _query.Name = value;
                _titleProvider.UpdateTitle(_query);
            }
        }

        [System.ComponentModel.Category("Display")]
        [System.ComponentModel.Description("Specifies the display name for the query")]
        public string DisplayName
        {
            get { return _query.DisplayName; }
            set
            {
                _query.DisplayName = value;
            }
        }

        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Description("Specifies whether query can be executed independently")]
        public bool MasterQuery
        {
            get { return _query.MasterQuery; }
            set { _query.MasterQuery = value; }
        }
    }
}
