/*
 * Pluggable behaviors a script element editor uses to add a child editor, list its actions and
 * child editors, and remove itself.
 */
namespace lanriZo.DataHawk.API.Script
{
    public interface IAddChildBehavior
    {
        string Caption { get; }

        IScriptElementEditor AddChild();
    }

    public interface IElementActionsProvider
    {
        EditorAction[] GetActions();
    }

    public interface IElementEditorsProvider
    {
        IScriptElementEditor[] GetEditors();
    }

    public interface IRemoveBehavior
    {
        bool Remove();
    }
}
