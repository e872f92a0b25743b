/*
 * Disposable sink for records of executed queries, which can also return the records published so
 * far.
 */
using System;
using System.Collections.Generic;


namespace lanriZo.DataHawk.API.Core
{
    public interface IQueryLogger : IDisposable
    {
        object Configuration { get; }

        void Publish(QueryLogItem item);

        IEnumerable<QueryLogItem> GetHistory();
    }
}
