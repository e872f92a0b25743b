/*
 * Runs one query and hands its result to the engine for display. Execute follows the query's
 * reference chain, expands the statement twice, runs it against the resolved data source, and
 * publishes a log entry with timings and table sizes when the host has a logger. Display uses the
 * DataSet from the last Execute, so Execute must come first; set ViewContext beforehand if the
 * statement uses {#key} placeholders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Core;
using lanriZo.DataHawk.API.Data;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.ScriptEngine;

namespace lanriZo.DataHawk.Core.ScriptEngine
{
    public class QueryManager : IQueryManager
    {
        private readonly IDataHawkHost _host;
        private readonly ScriptEngine _engine;

        public QueryManager(IDataHawkHost host, QueryElement queryElement, ScriptEngine engine)
        {
            if (queryElement == null)
                throw new ArgumentNullException("queryElement");
            if (engine == null)
                throw new ArgumentNullException("engine");
            _host = host;
            _engine = engine;
            QueryElement = queryElement;
        }

        #region IQueryManager Members

        public DataSet DataSet { get; private set; }

        public QueryElement QueryElement { get; private set; }

        public IViewContext ViewContext { get; set; }

        public void Display()
        {
            _engine.DisplayQuery(QueryElement.DataSet, DataSet);
        }

        public void Execute()
        {
            // The resolved element replaces the stored one, so later calls, Display included, work
            // on the end of the reference chain.
            QueryElement = _engine.QueryResolver.Resolve(QueryElement);
            QueryLogItem queryLogItem = new QueryLogItem()
                                        {
                                            DataSourceName = QueryElement.DataSource,
                                            QueryName = QueryElement.Name,
                                            StartTime = DateTime.Now
                                        };
            // This first expansion inlines parameter values and serves only as the logged query
            // text; the second keeps the references and collects their values into parameters for
            // the data service.
            var sql = _engine.ExpressionEvaluator.Evaluate(QueryElement.Statement.Format,ViewContext);
            var parameters = new Dictionary<string, string>();
            var statement = _engine.ExpressionEvaluator.Evaluate(QueryElement.Statement.Format, ViewContext, parameters);
            var ds = _engine.DataSourceResolver.Resolve(QueryElement.DataSource); 

            if (ds == null)
                throw new InvalidOperationException("DataSource could not be resolved.");

            var dataService = ds.CreateDataService();
            DataSet = dataService.ExecuteStatement(statement, parameters);
            queryLogItem.QueryText = sql;
            queryLogItem.EndTime = DateTime.Now;
            var tableInfoList = new List<TableInfo>();
            // Each result table adds one entry with its column and row counts, in result order.
            foreach (DataTable table in DataSet.Tables)
            {
                TableInfo tableInfo = new TableInfo();
                tableInfo.ColumnCount = table.Columns.Count;
                tableInfo.RowCount = table.Rows.Count;
                tableInfoList.Add(tableInfo);
            }
            queryLogItem.Tables = tableInfoList;

            // With no logger the query still runs and the entry is dropped.
            if (_host.QueryLogger != null)
                _host.QueryLogger.Publish(queryLogItem);
        }

        #endregion
    }
}
