/*
 * Supplies the General Configuration settings page, whose tree is one new data sources node
 * created on each request.
 */
namespace DataHawk.Explorer.AppSettings
{
	public class GeneralConfiguration : IConfigurationSelection
	{
		#region IConfigurationSelection Members

		public ConfigurationTreeNode[] GetConfigurationNodes()
		{
			return new ConfigurationTreeNode[] { new DataSourcesTreeNode() };
		}

		public string Title
		{
			get { return "General Configuration"; }
		}

		#endregion
	}
}
