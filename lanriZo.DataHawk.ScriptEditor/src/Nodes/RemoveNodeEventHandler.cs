/*
 * Removal callback whose sender is typed as T rather than object.
 */
namespace lanriZo.DataHawk.ScriptEditor.Nodes
{
	public delegate void RemoveNodeEventHandler<T>(T sender, RemoveNodeEventArgs args);
}
