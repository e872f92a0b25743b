/*
 * Looks a data source up by name on the host and returns the data source it wraps, or null when
 * the host has none; QueryManager turns that null into an exception.
 */
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Data;
using lanriZo.DataHawk.API.ScriptEngine;

namespace lanriZo.DataHawk.Core.ScriptEngine
{
    public class DataSourceResolver : IDataSourceResolver
    {
        private IDataHawkHost _dataHawkHost;

        public DataSourceResolver(IDataHawkHost dataHawkHost)
        {
            _dataHawkHost = dataHawkHost;

        }
        #region IDataSourceResolver Members

        public IDataSource Resolve(string dataSource)
        {
            var ds = _dataHawkHost.GetDataSource(dataSource);
            return ds == null ? null : ds.DataSource;
        }

        #endregion
    }
}
