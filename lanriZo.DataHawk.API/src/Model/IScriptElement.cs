namespace lanriZo.DataHawk.API.Model
{
    /// <summary>
    /// Marks a part of a script.
    /// </summary>
    public interface IScriptElement
    {
    }
}
