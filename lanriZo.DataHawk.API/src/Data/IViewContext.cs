/*
 * Context of a view: a string-to-string dictionary of data values.
 */
using System.Collections.Generic;


namespace lanriZo.DataHawk.API.Data
{
    public interface IViewContext
    {
        Dictionary<string, string> Data { get; set; }
    }
}
