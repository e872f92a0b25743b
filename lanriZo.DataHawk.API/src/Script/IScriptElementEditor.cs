/*
 * Editor node for one script element in a tree of editors. It exposes a control, caption, actions
 * and child editors, hands removal, adding children, and listing actions and editors to pluggable
 * behavior objects, and raises events on changes or removal.
 */
using System;
using System.Windows.Forms;

namespace lanriZo.DataHawk.API.Script
{
    public interface IScriptElementEditor
    {
        IRemoveBehavior RemoveBehavior { get; set; }
        IAddChildBehavior AddChildBehavior { get; set; }
        IElementActionsProvider ElementActionsProvider { get; set; }
        IElementEditorsProvider ElementEditorsProvider { get; set; }

        string Text { get; set; }

        EditorAction[] EditorActions { get; }

        Control GetControl();

        IScriptElementEditor[] ElementEditors { get; }

        IScriptElementEditor AutoSelectEditor { get; set; }

        event EventHandler EditorsChanged;

        event EventHandler EditorRemoved;

        event EventHandler ActionsChanged;

        event EventHandler TextChanged;
    }
}
