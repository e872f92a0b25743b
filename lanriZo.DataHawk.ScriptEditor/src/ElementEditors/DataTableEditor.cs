/*
 * Edits a script's data table element in a property grid. DataTableEditor builds a
 * DataTableProperties object for the grid and a child editor provider from the data view provider
 * the table names. Renaming the table through the grid updates the editor caption via
 * DataTableTitleProvider. Changing ViewType raises DataViewChanged, which makes the editor create
 * a fresh data view element from the newly chosen provider and rebuild its properties and
 * children. DataTableProperties also implements IDataViewListProvider, listing the host's data
 * view providers that have an instance.
 */
using System;
using System.ComponentModel;
using System.Linq;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.Core;
using lanriZo.DataHawk.ScriptEditor.EditorProviders;
using lanriZo.DataHawk.ScriptEditor.PropertyEditors;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class DataTableEditor : PropertyGridEditor
    {
        private readonly DataTableElement _element;

        public DataTableEditor(ScriptContext context, DataTableElement element) : base(context, element.Name)
        {
            _element = element;
            // UpdateBehavior runs from the constructor so the grid and child list are filled as
            // soon as the editor exists.
            UpdateBehavior();
        }

        private void Properties_DataViewChanged(object sender, EventArgs e)
        {
            var provider = Context.Host.DataViewProviders[_element.DataView];
            // When the lookup gives null, the old data view element and the current grid stay as
            // they are.
            if (provider == null) return;

            // A new element is created by the chosen provider, so settings held by the previous
            // data view element are dropped.
            _element.DataViewElement = provider.Instance.CreateElement();
            UpdateBehavior();
        }

        private void UpdateBehavior()
        {
            AddChildBehavior = null;

            var providerInfo = Context.Host.DataViewProviders[_element.DataView];
            ElementEditorsProvider = new DataTableEditorsProvider(providerInfo, Context, _element.DataViewElement);

            // A fresh properties object and subscription are made on every call, so each ViewType
            // change is handled through a new instance.
            var properties = new DataTableProperties(Context, _element, new DataTableTitleProvider(this));
            properties.DataViewChanged += Properties_DataViewChanged;
            SetProperties(properties);
            UpdateEditors();
        }
    }

    public class DataTableTitleProvider
    {
        private readonly DataTableEditor _editor;

        public DataTableTitleProvider(DataTableEditor editor)
        {
            _editor = editor;
        }

        public void UpdateText(DataTableElement element)
        {
            _editor.Text = element.Name;
        }
    }

    public class DataTableProperties : IDataViewListProvider
    {
        private readonly ScriptContext _context;
        private readonly DataTableElement _element;
        private readonly DataTableTitleProvider _titleProvider;
        public event EventHandler TableNameChanged;

        public DataTableProperties(ScriptContext context, DataTableElement element, DataTableTitleProvider titleProvider)
        {
            _context = context;
            _element = element;
            _titleProvider = titleProvider;
        }

        [Description("Specifies the name of the table")]
        [Category("General")]
        public string Name
        {
            get { return _element.Name; }
            set
            {
                _element.Name = value;
                _titleProvider.UpdateText(_element);
            }
        }

        [Description("Specifies the data view provider that will be used to dispay results")]
        [Category("General")]
        [TypeConverter(typeof (DataViewListConverter))]
        public string ViewType
        {
            get { return _element.DataView; }
            set
            {
                _element.DataView = value;
                if (DataViewChanged != null)
                    DataViewChanged(this, new EventArgs());
            }
        }

        public System.Collections.Generic.IEnumerable<string> GetDataViewList()
        {
            // Only providers with an Instance are listed, matching Properties_DataViewChanged,
            // which needs provider.Instance to create the element.
            return _context.Host.DataViewProviders.Where(p => p.Instance != null).Select(p => p.Name);
        }

        public event EventHandler DataViewChanged;
    }
}
