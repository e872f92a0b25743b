/*
 * Offers the data source names from an IDataSourceListProvider as standard values for a property.
 */
namespace lanriZo.DataHawk.ScriptEditor.PropertyEditors
{
    using System.Collections.Generic;

    using lanriZo.DataHawk.ScriptEditor.ElementEditors;
	using lanriZo.DataHawk.ScriptEditor.Nodes;

	public class DataSourceListConverter : ListConverter<IDataSourceListProvider>
	{
		public DataSourceListConverter()
		{
            StandardValuesSupported = true;
            // Not exclusive, so a value outside the provider's list is still accepted.
            StandardValuesExclusive = false;
		}

		protected override IEnumerable<string> GetList(IDataSourceListProvider provider)
		{
			// The list is taken from the provider on each call to GetList.
			return provider.GetDataSourceList();
		}


	}
}
