/*
 * Lets an object report whether it may be removed and remove itself.
 */
namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
	public interface IRemovable
	{
		bool CanRemove { get; }

		void Remove();
	}
}
