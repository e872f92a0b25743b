using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace lanriZo.DataHawk.API.Data
{
    public interface IDataService
    {
        bool ParseStatement(string statement);

        /// <summary>
        /// Results come back as a DataSet, so one statement may yield several tables.
        /// </summary>
        DataSet ExecuteStatement(string statement);

        /// <summary>
        /// Each {@Name} in the statement stands for the value given under Name.
        /// </summary>
        DataSet ExecuteStatement(string statement, IDictionary<string, string> parameters);

        event StatusChangedEventHandler StatusChanged;
    }
}
