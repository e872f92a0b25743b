/*
 * Engine behind a running script: evaluates expressions, finds the auto-run query, gives a query
 * manager per query, builds parameters and signals completed queries.
 */
using System;

using System.Collections.Generic;



using lanriZo.DataHawk.API.Core;
using lanriZo.DataHawk.API.ScriptEngine;
using lanriZo.DataHawk.API.Model;



namespace lanriZo.DataHawk.API.ScriptEngine
{
    public delegate void RequestDataSourceEventHandler(IScriptEngine engine, RequestDataSourceEventArgs args);

    public interface IScriptEngine
    {
        IExpressionEvaluator ExpressionEvaluator { get; }

        QueryElement GetAutoRunQuery();

        IQueryManager GetQueryManager(QueryElement queryElement);

        IEnumerable<IScriptParameter> Parameters { get; }

        void BuildParameters();

        event EventHandler<QueryCompletedEventArgs> QueryCompleted;
    }
}
