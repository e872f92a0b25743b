/*
 * Edits a drop-down input element in a typed property grid titled "DropDown", showing the element
 * itself as its properties. The constructor then runs Initialize, which builds properties,
 * sub-editors and the action menu in that order. The menu holds one action, "Add Item Source",
 * which starts enabled and keeps a reference to this editor.
 */
using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.Core;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class DropDownInputEditor : TypedPropertyGridEditor<object, DropDownInputElement>
    {
        readonly ScriptContext _context;

        public DropDownInputEditor(ScriptContext context, DropDownInputElement element)
            : base(context, "DropDown", element)
        {
            _context = context;
            SetProperties(element);
            Initialize();
        }


        private void Initialize()
        {
            BuildProperties();
            BuildEditors();
            BuildMenu();
        }

        private void BuildProperties()
        {
        }

        private void BuildEditors()
        {
        }


        private void BuildMenu()
        {

            // EditorActions takes an array, so the list is converted into one.
            List<EditorAction> actions = new List<EditorAction>()
                                                      {
                                                          new AddItemsAction(this), 
                                                      };
            EditorActions = actions.ToArray();
        }



        /// <summary>
        /// Nested menu action that stores the editor which created it.
        /// </summary>
        class AddItemsAction : EditorAction
        {
            private DropDownInputEditor _editor;

            public AddItemsAction(DropDownInputEditor editor)
            {

                Enabled = true;
                Name = "Add Item Source";
                _editor = editor;
            }

            public override void DoAction()
            {
            }
        }

    }
}
