/*
 * Contract for getting view contexts by key, through a method or a read-only indexer.
 */
using lanriZo.DataHawk.API.Data;

namespace lanriZo.DataHawk.Core.ScriptEngine
{
    public interface IDataViewContextProvider
    {
        IViewContext GetContext(string key);
        IViewContext this[string key] { get; }
    }
}
