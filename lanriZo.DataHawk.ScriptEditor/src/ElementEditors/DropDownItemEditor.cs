/*
 * Edits one drop-down item, which is either a single fixed entry or a script query, with a type
 * selector from TypedPropertyGridEditor. CreateBehavior sets the grid, child editors and caption
 * to match the item's current type, and attaches a remove behavior bound to the parent list.
 * Switching the type replaces the item's Configuration with a new element of the matching kind, so
 * settings of the old kind are lost, then rebuilds the behavior and children.
 * DropDownSingleItemProperties exposes Key and Text and refreshes the node caption on each edit.
 */
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.Core;
using lanriZo.DataHawk.ScriptEditor.EditorProviders;
using System.Collections.Generic;
using System.ComponentModel;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class DropDownItemEditor : TypedPropertyGridEditor<DropDownItemType, DropDownItemElement>
    {
        private readonly IList<DropDownItemElement> _parentCollection;

        public DropDownItemEditor(ScriptContext context, DropDownItemElement element, IList<DropDownItemElement> parentCollection)
            : base(context, "Item", element)
        {
            _parentCollection = parentCollection;
            Context = context;

            RegisterType(DropDownItemType.Single, "Single Item");
            RegisterType(DropDownItemType.Query, "Script Query");
            // Single and Query are the only types CreateBehavior and OnTypeChanged handle; any
            // other value leaves grid, providers and caption as they were.
            SetCurrentType(Element.ItemType);

            CreateBehavior();
        }

        private void CreateBehavior()
        {
            switch (Element.ItemType)
            {
                case DropDownItemType.Single:
                    AddChildBehavior = null;
                    ElementEditorsProvider = null;
                    ElementActionsProvider = null;

                    var titleProvider = new SingleItemTitleProvider(this);
                    // The as-casts give null if Configuration is of the other kind, so
                    // Configuration must match ItemType before this runs.
                    titleProvider.UpdateText(Element.Configuration as DropDownSingleItemElement);

                    var properties = new DropDownSingleItemProperties(Element.Configuration as DropDownSingleItemElement, titleProvider);
                    SetProperties(properties);
                    break;
                case DropDownItemType.Query:
                    AddChildBehavior = null;
                    ElementEditorsProvider = new QueryItemEditorProvider(Element.Configuration as DropDownItemQueryElement, new QueryEditorBuilder(Context, false));
                    ElementActionsProvider = null;

                    SetProperties(new DropDownQueryItemProperties(Element.Configuration as DropDownItemQueryElement));
                    Text = "Query Item";
                    break;
            }

            RemoveBehavior = new RemoveElementBehavior<DropDownItemElement>(_parentCollection, Element);
        }

        protected override void OnTypeChanged(DropDownItemType newValue)
        {
            // ItemType is written before Configuration is replaced and before CreateBehavior reads
            // it, so the switch there picks the new kind.
            Element.ItemType = newValue;

            switch (newValue)
            {
                case DropDownItemType.Single:
                    Element.Configuration = new DropDownSingleItemElement(Context.Host);
                    break;
                case DropDownItemType.Query:
                    Element.Configuration = new DropDownItemQueryElement(Context.Host);
                    break;
            }

            CreateBehavior();
            UpdateEditors();
            // The base handler is called last, after the item and its children already reflect the
            // new type.
            base.OnTypeChanged(newValue);
        }
    }

    public class DropDownSingleItemProperties
    {
        private readonly DropDownSingleItemElement _element;
        private readonly SingleItemTitleProvider _titleProvider;

        public DropDownSingleItemProperties(DropDownSingleItemElement element, SingleItemTitleProvider titleProvider)
        {
            _element = element;
            _titleProvider = titleProvider;
        }

        [Category("General")]
        [Description("Specifies the text to be used in the query")]
        public string Key
        {
            get { return _element.Key; }
            set
            {
                _element.Key = value;
                // Each edit of Key or Text refreshes the caption from the whole element.
                _titleProvider.UpdateText(_element);
            }
        }

        [Category("General")]
        [Description("Specifies the text that is displayed on the UI")]
        public string Text
        {
            get { return _element.Text; }
            set
            {
                _element.Text = value;
                _titleProvider.UpdateText(_element);
            }
        }
    }
}
