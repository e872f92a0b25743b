/*
 * String-keyed dictionary of data source items, adding no members.
 */
using System.Collections.Generic;
using lanriZo.DataHawk.API;

namespace lanriZo.DataHawk.Core
{
    public class DataSourceDictionary : Dictionary<string, DataSourceItem>
    {
    }
}
