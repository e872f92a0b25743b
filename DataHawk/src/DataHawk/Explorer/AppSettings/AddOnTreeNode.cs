/*
 * Settings tree node labelled AddOns that holds a single data providers child and passes
 * validation and saving straight through to that child.
 */
using DataHawk.Explorer.AppSettings.Controls;

namespace DataHawk.Explorer.AppSettings
{
	public class AddOnTreeNode : ConfigurationTreeNode
	{
		private DataProvidersTreeNode _dataProviders;

		public AddOnTreeNode()
		{
			Text = "AddOns";
			_dataProviders = new DataProvidersTreeNode();

			Nodes.Add(_dataProviders);
		}

		public override bool ValidateInput()
		{
			return _dataProviders.ValidateInput();
		}

		public override void SaveChanges()
		{
			_dataProviders.SaveChanges();
		}
	}
}
