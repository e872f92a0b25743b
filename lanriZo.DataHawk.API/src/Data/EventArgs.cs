/*
 * Plain data carriers for status updates, data source requests and query results, with no
 * behaviour of their own.
 */
using System;
using lanriZo.DataHawk.API.Model;
using System.Data;
using lanriZo.DataHawk.API.Data;

namespace lanriZo.DataHawk.API.Data
{

    public class StatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The internal setter lets only this assembly fill in the text, so handlers can only read
        /// it.
        /// </summary>
        public string StatusText { get; internal set; }
    }
}
namespace lanriZo.DataHawk.API.ScriptEngine
{
    public class RequestDataSourceEventArgs : System.EventArgs
    {
        public string Name { get; set; }
        public IDataSource DataSource { get; set; }
    }

    public class DataTableConfiguration
    {
        public IDataViewProvider Provider { get; set; }
        public object Properties { get; set; }
    }

    /// <summary>
    /// Being a struct, a QueryResult is copied on assignment, but every copy shares the same
    /// ResultTables array.
    /// </summary>
    public struct QueryResult
    {
        public bool ClearScreen { get; set; }
        public string QueryStatement { get; set; }
        public ResultTableInfo[] ResultTables { get; set; }
    }

    public class ResultTableInfo
    {
        public IDataView DataView { get; set; }
        public DataTable DataTable { get; set; }
        public string PanelName { get; set; }
        public Model.DataTableElement DataTableConfiguration { get; set; }
    }
    public class QueryCompletedEventArgs : System.EventArgs
    {
        public QueryResult Result { get; set; }
    }

}
