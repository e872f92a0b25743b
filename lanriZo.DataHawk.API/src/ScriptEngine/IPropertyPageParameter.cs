/*
 * Script parameter with the caption, read-only and visibility flags, category and description a
 * property page needs.
 */
namespace lanriZo.DataHawk.API.ScriptEngine
{
    public interface IPropertyPageParameter : IScriptParameter
    {
        string Caption { get; }
        bool ReadOnly { get; }
        bool Visible { get; }
        string Category { get; }
        string Description { get; }
    }
}
