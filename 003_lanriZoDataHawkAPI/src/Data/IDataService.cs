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

        event StatusChangedEventHandler StatusChanged;
    }
}
