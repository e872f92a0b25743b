/*
 * Declares the delegate and action-type enum used for add-on action events.
 */
namespace DataHawk.Explorer.AppSettings.Controls
{
	public delegate void AddOnActionEventHandler( object sender, AddOnActionEventArgs args );

	public enum AddOnActionTypeEnum
	{
		Selected
	}
}
