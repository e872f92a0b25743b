/*
 * Holds the key-value data of a view context; Data is null until assigned.
 */
using System.Collections.Generic;
using lanriZo.DataHawk.API.Data;

namespace lanriZo.DataHawk.Core.ScriptEngine
{
    public class ViewContext : IViewContext
    {
        #region IViewContext Members

        public Dictionary<string, string> Data { get; set; }

        #endregion
    }
}
