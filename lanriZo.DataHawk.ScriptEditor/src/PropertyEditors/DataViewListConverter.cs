/*
 * Property grid converter that offers the data view names from an IDataViewListProvider as
 * standard values.
 */
using System.Collections.Generic;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Data;
using lanriZo.DataHawk.ScriptEditor.EditorBuilders;

namespace lanriZo.DataHawk.ScriptEditor.PropertyEditors
{
    public class DataViewListConverter : ListConverter<IDataViewListProvider>
    {
        public DataViewListConverter()
            : base()
        {
            StandardValuesSupported = true;
            // Not exclusive, so typed text outside the list is still accepted.
            StandardValuesExclusive = false;
        }

        protected override IEnumerable<string> GetList(IDataViewListProvider provider)
        {
            return provider.GetDataViewList();
        }
    }
}
