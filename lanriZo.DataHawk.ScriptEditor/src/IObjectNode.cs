/*
 * Exposes the object holding a node's properties, typed only as object.
 */
namespace lanriZo.DataHawk.ScriptEditor
{
	
	using lanriZo.DataHawk.ScriptEditor.Nodes;

	public interface IObjectNode
	{
		object Properties { get; }
	}
}
