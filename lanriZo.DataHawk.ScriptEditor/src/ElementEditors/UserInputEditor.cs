/*
 * Edits a user input element in a typed property grid whose type choices are FreeText, Yes/No and
 * DropDownList. CreateBehavior wires behaviors from the element's current type; a drop-down list
 * gets an add-item behavior, per-item sub-editors and its configuration as grid properties, all
 * sharing one item builder over its Items. When the type changes, OnTypeChanged stores it, rewires
 * and refreshes. ReorderItemsAction and OrderableItem hold a drop-down item editor, and
 * OrderableItem prints that editor's Text.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.Core;
using lanriZo.DataHawk.ScriptEditor.ElementBuilders;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class UserInputEditor : TypedPropertyGridEditor<UserInputElement.InputTypeEnum, UserInputElement>
    {

        public UserInputEditor(ScriptContext context, UserInputElement element)
            : base(context, "User Input", element)
        {
            // CreateBehavior below reads Context for the host and for the builder.
            Context = context;

            RegisterType(UserInputElement.InputTypeEnum.FreeText, "FreeText");
            RegisterType(UserInputElement.InputTypeEnum.Boolean, "Yes/No");
            RegisterType(UserInputElement.InputTypeEnum.DropdownList, "DropDownList");

            CreateBehavior();

            // Runs after CreateBehavior, so the behaviors already match the stored type.
            SetCurrentType(Element.InputType);
        }

        private void CreateBehavior()
        {
            // Free text and yes/no have no items, so the drop-down's behaviors and properties go.
            switch (Element.InputType)
            {
                case UserInputElement.InputTypeEnum.FreeText:
                case UserInputElement.InputTypeEnum.Boolean:
                    AddChildBehavior = null;
                    ElementEditorsProvider = null;
                    SetProperties(null);
                    break;
                case UserInputElement.InputTypeEnum.DropdownList:
                    // The cast assumes a DropdownList input holds a DropDownInputElement; any
                    // other configuration type throws InvalidCastException.
                    DropDownInputElement element = (DropDownInputElement)Element.Configuration;

                    /* construct the sub-editors for the items */
                    DropDownItemEditorBuilder builder = new DropDownItemEditorBuilder(Context, element.Items);

                    AddChildBehavior = new AddDropDownItemBehavior(Context.Host, element.Items, builder);
                    // Only this case clears RemoveBehavior and ElementActionsProvider; the
                    // free-text and yes/no cases leave them as they were.
                    RemoveBehavior = null;
                    ElementActionsProvider = null;
                    ElementEditorsProvider = new DropDownEditorsProvider(Context, element, builder);

                    SetProperties(element);
                    break;
            }
        }

        protected override void OnTypeChanged(UserInputElement.InputTypeEnum value)
        {
            // The type is written to the element first because CreateBehavior switches on
            // Element.InputType, not on value; UpdateEditors then rebuilds the sub-editors from
            // the new provider.
            Element.InputType = value;
            CreateBehavior();
            UpdateEditors();
            base.OnTypeChanged(value);
        }


        /// <summary>
        /// Do not document.
        /// </summary>
        class ReorderItemsAction : EditorAction
        {
            readonly DropDownItemEditor _editor;
            public ReorderItemsAction(DropDownItemEditor editor)
            {
                _editor = editor;
                Name = "Reorder Items";
                Enabled = true;
            }

            public override void DoAction()
            {


            }

            /// <summary>
            /// do not document
            /// </summary>
            public class OrderableItem
            {
                readonly DropDownItemEditor _editor;

                public OrderableItem(DropDownItemEditor editor)
                {
                    _editor = editor;

                }

                public override string ToString()
                {
                    return _editor.Text;
                }
            }

        }
    }
}
