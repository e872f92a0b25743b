using lanriZo.DataHawk.API.ScriptEngine;

namespace lanriZo.DataHawk.ScriptRunner
{
    /// <summary>
    /// Lays out the views of a query's result tables.
    /// </summary>
    public interface IControlLayout
    {
        void PrepareForOutput();
        void Display(QueryResult result);
        void FinalizeOutput();
    }

    /// <summary>
    /// Told when a data view's context changes.
    /// </summary>
    public interface IContextStateListener
    {
        void ContextChanged();
    }
}
