/*
 * Delegate signature for handlers of a status change event.
 */
using System.Xml.Serialization;

namespace lanriZo.DataHawk.API.Data
{
    public delegate void StatusChangedEventHandler(object sender, StatusChangedEventArgs args);
}
