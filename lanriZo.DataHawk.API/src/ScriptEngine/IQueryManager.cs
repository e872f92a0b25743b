/*
 * Runs a query for a view context, keeps the resulting DataSet and displays it.
 */
using System.Data;
using System.Data.OleDb;

using lanriZo.DataHawk.API.Data;

namespace lanriZo.DataHawk.API.ScriptEngine
{
    public interface IQueryManager
    {
        IViewContext ViewContext { get; set; }

        DataSet DataSet { get; }

        void Display();

        void Execute();
    }
}
