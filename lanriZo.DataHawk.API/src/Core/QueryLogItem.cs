/*
 * Value types describing one executed query: its name, text, data source, start and end times, and
 * the name, row count and column count of each result table.
 */
using System;
using System.Collections.Generic;


namespace lanriZo.DataHawk.API.Core
{
    public struct TableInfo
    {
        public int RowCount { get; set; }
        public int ColumnCount { get; set; }
        public string TableName { get; set; }
    }

    public struct QueryLogItem
    {
        public string QueryName { get; set; }
        public string QueryText { get; set; }
        public string DataSourceName { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }

        public IEnumerable<TableInfo> Tables { get; set; }
    }
}
