/*
 * Keeps one view context per string key. GetContext creates and stores a new ViewContext the first
 * time a key is requested and returns that same instance afterwards. The indexer only looks up,
 * returning null for unknown keys without adding anything. Callers that need a context to exist
 * must go through GetContext. A null key throws in both members, because the dictionary lookup
 * rejects it.
 */
using System.Collections.Generic;
using lanriZo.DataHawk.API.Data;

namespace lanriZo.DataHawk.Core.ScriptEngine
{
    public class DataViewContextProvider : IDataViewContextProvider
    {
        private Dictionary<string, IViewContext> _list = new Dictionary<string, IViewContext>();

        #region IDataViewContextProvider Members

        public IViewContext GetContext(string key)
        {
            if (_list.ContainsKey(key))
            {
                return _list[key];
            }
            else
            {
                ViewContext context = new ViewContext();
                _list.Add(key, context);
                return context;
            }
        }

        public IViewContext this[string key]
        {
            get 
            {
                if (_list.ContainsKey(key))
                {
                    return _list[key];
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion
    }
}
