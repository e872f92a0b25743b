/*
 * Edits a script parameter in a typed property grid whose pages are its two sources, user input
 * and table view. Picking a page or changing Source in the grid sets the element's source. Both
 * paths end in UpdateProvider, which swaps ElementEditorsProvider for the matching provider and
 * calls UpdateEditors so the child editors follow. QueryItemEditorProvider gives a drop-down item
 * a single child editor, built from that item's query.
 */
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.Core;
using lanriZo.DataHawk.ScriptEditor.EditorProviders;
using lanriZo.DataHawk.ScriptEditor.Nodes;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    /// <summary>
    /// Editor of a parameter: its source is picked as a page, and its child editor edits the
    /// configuration of that source.
    /// </summary>
    public class ParameterEditor : TypedPropertyGridEditor<SourceEnum, ParameterElement>
    {
        public ParameterEditor(ScriptContext context, ParameterElement element)
            : base(context, element.Name, element)
        {
            RegisterType(SourceEnum.UserInput, "User Input");
            RegisterType(SourceEnum.TableView, "Table View");
            SetCurrentType(element.Source);
            // Text follows the element's Name whenever the properties object reports a change, and
            // EditorNode copies that text to the node.
            var properties = new ParameterProperties { Object = element };
            properties.PropertyChanged += (sender, e) => Text = Element.Name;
            SetProperties(properties);
            // A source picked in the grid renews the configuration as a page pick does.
            Control.propertyGrid1.PropertyValueChanged += (sender, e) =>
                                                              {
                                                                  // Only a Source change needs a new provider; changes
                                                                  // to other properties leave the children as they
                                                                  // are.
                                                                  if (e.ChangedItem.PropertyDescriptor.Name == "Source")
                                                                  {
                                                                      // Moves the page to match the source picked in the
                                                                      // grid before the children are rebuilt.
                                                                      SetCurrentType(Element.Source);
                                                                      UpdateProvider();
                                                                  }
                                                              };
            // Set once here; UpdateProvider replaces it after each source change.
            ElementEditorsProvider = CreateProvider();
        }

        private IElementEditorsProvider CreateProvider()
        {
            // Any source other than TableView, UserInput included, gets the user-input provider.
            if (Element.Source == SourceEnum.TableView)
                return new TableViewEditorsProvider(Context, Element);
            return new UserInputEditorsProvider(Context, Element);
        }

        private void UpdateProvider()
        {
            ElementEditorsProvider = CreateProvider();
            UpdateEditors();
        }

        protected override void OnTypeChanged(SourceEnum newValue)
        {
            // The element is updated first, so Refresh shows the new source and CreateProvider
            // picks by it.
            Element.Source = newValue;
            Control.propertyGrid1.Refresh();
            UpdateProvider();
        }
    }

    /// <summary>
    /// The editors of a drop-down query item: the editor of its own query.
    /// </summary>
    public class QueryItemEditorProvider : IElementEditorsProvider
    {
        private readonly DropDownItemQueryElement _element;
        private readonly QueryEditorBuilder _editorBuilder;

        public QueryItemEditorProvider(DropDownItemQueryElement element, QueryEditorBuilder editorBuilder)
        {
            _element = element;
            _editorBuilder = editorBuilder;
        }

        public IScriptElementEditor[] GetEditors()
        {
            // Builds a new editor on each call, so every rebuild of the children gets a fresh one.
            return new[] { _editorBuilder.BuildEditor(_element.Query) };
        }
    }
}
