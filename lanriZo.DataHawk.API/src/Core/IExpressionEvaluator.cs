using System.Collections.Generic;
using lanriZo.DataHawk.API.Data;


namespace lanriZo.DataHawk.API.Core
{
    /// <summary>
    /// Overload with a view context resolves against that context's data.
    /// </summary>
    public interface IExpressionEvaluator
    {
        string Evaluate(string expression, IViewContext viewContext);

        string Evaluate(string expression);

        /// <summary>
        /// Leaves each {@Name} in place and puts that parameter's value under Name in parameters.
        /// </summary>
        string Evaluate(string expression, IViewContext viewContext, IDictionary<string, string> parameters);
    }
}
