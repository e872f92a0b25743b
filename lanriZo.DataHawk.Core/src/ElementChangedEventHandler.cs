/*
 * Delegate signature for handlers that take a sender and ElementChangedEventArgs.
 */
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.Core
{
    public delegate void ElementChangedEventHandler(object sender, ElementChangedEventArgs args);
}
