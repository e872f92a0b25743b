/*
 * Coordinates one script: a factory wires its parameter builder, expression evaluator, query and
 * data source resolvers, and a single data view context provider. Queries run through QueryManager
 * objects the engine hands out, which call back into those components, and DisplayQuery turns a
 * result DataSet into view-ready tables and raises QueryCompleted. The same context provider goes
 * to the builder for table-view parameters and is kept as DataViewContext for views, so both look
 * up contexts through one object.
 */
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Core;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.ScriptEngine;
using System.Collections.Generic;
using System.Data;

namespace lanriZo.DataHawk.Core.ScriptEngine
{
    public class ScriptEngine : IScriptEngine
    {
        private readonly DataHawkScript _script;
        private readonly IDataHawkHost _dataHawkEnv;

        /// <summary>
        /// Use this rather than the constructor alone, which leaves every component null;
        /// BuildParameters must still be called before any parameter is resolved.
        /// </summary>
        public static ScriptEngine CreateScriptEngine(IDataHawkHost host, DataHawkScript script)
        {
            var engine = new ScriptEngine(host, script);
            var dataViewContext = new DataViewContextProvider();
            var parameterBuilder = new ParameterBuilder(script, engine);
            parameterBuilder.DataViewContextProvider = dataViewContext;

            var parameterResolver = new ParameterResolver(parameterBuilder);
            var viewContextResolver = new ViewContextResolver();
            engine.ParameterBuilder = parameterBuilder;
            engine.ExpressionEvaluator = new ExpressionEvaluator(parameterResolver, viewContextResolver);
            engine.DataViewContext = dataViewContext;
            engine.QueryResolver = new QueryResolver(script);
            engine.DataSourceResolver = new DataSourceResolver(host);

            return engine;
        }

        #region Properties

        public IParameterBuilder ParameterBuilder { get; set; }
        public IDataViewContextProvider DataViewContext { get; set; }
        public IQueryResolver QueryResolver { get; set; }
        public IDataSourceResolver DataSourceResolver { get; set; }
        #endregion

        #region Constructors

        public ScriptEngine(IDataHawkHost env, DataHawkScript script)
        {
            _script = script;
            _dataHawkEnv = env;

        }
        #endregion


        #region IScriptEngine Members

        public IExpressionEvaluator ExpressionEvaluator { get; private set; }
        /// <summary>
        /// Null until BuildParameters has run.
        /// </summary>
        public IEnumerable<IScriptParameter> Parameters { get { return ParameterBuilder.Parameters; } }

        public QueryElement GetAutoRunQuery()
        {
            // Returns null when no auto-run query is configured, otherwise the end of its
            // reference chain.
            QueryElement query = _script.Configuration.AutoRunQuery;
            if (query != null)
            {
                query = QueryResolver.Resolve(query);
            }
            return query;
        }

        /// <summary>
        /// Each call creates a new manager, so DataSet and ViewContext are not shared between
        /// calls.
        /// </summary>
        public IQueryManager GetQueryManager(QueryElement queryElement)
        {
            return new QueryManager(_dataHawkEnv, queryElement, this);
        }


        public void DisplayQuery(DataSetElement dataSetElement, DataSet dataSet)
        {
            if (dataSetElement == null)
                throw new System.ArgumentNullException("dataSetElement");

            var tables = new List<ResultTableInfo>();
            // With no tables configured only a warning is logged, and QueryCompleted is still
            // raised for subscribers with an empty result.
            if (dataSetElement.DataTables == null)
            {
                _dataHawkEnv.MessageLogger.Publish(MessageTypeEnum.Warning, "No tables configured.");
            }
            else
            {
                for (int i = 0; i < dataSet.Tables.Count; i++)
                {
                    // Result tables pair with configured tables by position and extras are
                    // dropped: with 3 result tables and 2 configured, only the first 2 are shown.
                    if (i < dataSetElement.DataTables.Count)
                    {
                        var dataTableElement = dataSetElement.DataTables[i];
                        var viewProvider = _dataHawkEnv.DataViewProviders[dataTableElement.DataView];
                        // A table whose view name has no provider is skipped with a warning; the
                        // remaining tables are still paired by their own index.
                        if (viewProvider == null)
                        {
                            _dataHawkEnv.MessageLogger.Publish(MessageTypeEnum.Warning, "DataView is not available");
                            continue;
                        }
                        var dataView = viewProvider.Instance.CreateView(this, dataTableElement.DataViewElement);
                        // The view gets the context registered under the table's configured name.
                        dataView.Context = DataViewContext.GetContext(dataTableElement.Name);
                        var info = new ResultTableInfo();
                        info.DataTableConfiguration = dataTableElement;
                        info.DataView = dataView;
                        info.DataTable = dataSet.Tables[i];
                        tables.Add(info);
                    }
                   
                }
            }
            var result = new QueryResult();
            result.ResultTables = tables.ToArray();
            if (QueryCompleted != null)
            {
                var queryCompletedArgs = new QueryCompletedEventArgs();
                queryCompletedArgs.Result=result;
                QueryCompleted(this, queryCompletedArgs);
            }

        }
        

        public void BuildParameters()
        {
            ParameterBuilder.BuildParameters();
        }

        public event System.EventHandler<QueryCompletedEventArgs> QueryCompleted;

        #endregion
    }

}
