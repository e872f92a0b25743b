/*
 * Named script parameter with a string value that can be changed.
 */
namespace lanriZo.DataHawk.API.ScriptEngine
{
    public interface IScriptParameter
    {
        string Name { get; }
        string Value { get; set; }
    }
}
