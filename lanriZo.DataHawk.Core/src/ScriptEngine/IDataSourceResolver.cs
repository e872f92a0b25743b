/*
 * Contract that maps a data source string to an IDataSource.
 */
using lanriZo.DataHawk.API.Data;
namespace lanriZo.DataHawk.Core.ScriptEngine
{
    public interface IDataSourceResolver
    {
        IDataSource Resolve(string dataSource);
    }
}
