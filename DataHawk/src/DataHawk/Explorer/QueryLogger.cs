/*
 * Writes each published query as a delimited text block to a log file. The constructor opens the
 * writer, and it stays open until Dispose closes it. The file name is held in a config object
 * exposed through Configuration.
 */
using lanriZo.DataHawk.API.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DataHawk.Explorer
{
    public class QueryLogger : IQueryLogger, IDisposable
    {
        private LoggerConfig _config;

        public QueryLogger()
        {
            _config = new LoggerConfig();
            _config.FileName = "query.log";
            // Opening by name creates or overwrites the file, relative to the current directory.
            fileWriter = new StreamWriter(_config.FileName);
        }

        public object Configuration
        {
            get { return _config; }
        }

        public void Publish(QueryLogItem item)
        {
            fileWriter.WriteLine("*************************************************");
            fileWriter.WriteLine("StartTime: {0}", item.StartTime.ToLongTimeString());
            fileWriter.WriteLine("EndTime: {0}", item.EndTime.ToLongTimeString());
            // The Rows line is left out when Tables is null. Otherwise it sums RowCount, e.g.
            // tables of 3 and 5 rows give "Rows: 8".
            if (item.Tables != null)
            {
                fileWriter.WriteLine("Rows: {0}", item.Tables.Sum(t => t.RowCount));
            }
            fileWriter.WriteLine(item.QueryText);
            fileWriter.WriteLine("** END ******************************************");
        }

        public IEnumerable<QueryLogItem> GetHistory()
        {
            yield break;
        }

        #region IDisposable Members
        StreamWriter fileWriter;
        /// <summary>
        /// The writer buffers output, so earlier entries may reach the file only when Close runs
        /// here.
        /// </summary>
        public void Dispose()
        {
            fileWriter.Close();
        }
        #endregion

        public class LoggerConfig
        {
            /// <summary>
            /// Read only by the constructor, so a later change does not redirect the open writer.
            /// </summary>
            public string FileName { get; set; }
        }
    }
}
