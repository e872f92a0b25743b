/*
 * Two grid-less grouping nodes: one lists the script's parameters and one lists the data tables of
 * a data set. Each pairs an add behavior with a CollectionEditorProvider that use one shared
 * editor builder, so added and existing elements get the same kind of editor.
 */
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.Core;
using lanriZo.DataHawk.ScriptEditor.EditorProviders;
using lanriZo.DataHawk.ScriptEditor.EditorBuilders;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class ParameterCollectionEditor : NoUIEditor
    {
        private readonly ScriptContext _context;
        private readonly DataHawkScript _script;
        private ParameterElement _autoSelect;

        public ParameterCollectionEditor(ScriptContext context)
            : base(context, "Parameters")
        {
            _context = context;
            _script = _context.Script;

            var builder = new ParameterEditorBuilder(context);

            AddChildBehavior = new AddParameterBehavior(context, builder);
            // The provider keeps a reference to _script.Parameters, so parameters added later show
            // up when editors are listed again.
            ElementEditorsProvider = new CollectionEditorProvider<ParameterElement>(_script.Parameters, builder);
        }
    }

    #region Data Series Editors

    public class DataSetEditor : NoUIEditor
    {
        public DataSetEditor(ScriptContext context, DataSetElement element)
            : base(context, "DataSet")
        {
            var builder = new DataTableEditorBuilder(context);
            AddChildBehavior = new AddDataTableBehavior(context.Host, element.DataTables, builder);
            ElementEditorsProvider = new CollectionEditorProvider<DataTableElement>(element.DataTables, builder);
        }
    }
    #endregion
}
