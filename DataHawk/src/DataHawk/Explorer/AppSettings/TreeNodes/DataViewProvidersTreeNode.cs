/*
 * Settings node that lists the registered data view providers as children and holds additions and
 * removals back until saving. When the add-on setup control reports a selected type, the node
 * creates an instance, gives it the program as host, records it as new and adds a child node for
 * it. A child's Remove either cancels its pending addition or queues its deletion. ValidateInput
 * refuses duplicate child names before deferring to the base check, and SaveChanges applies the
 * deletions and then the additions to the program's list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using lanriZo.DataHawk.API;
using DataHawk.Explorer.AppSettings.Controls;

namespace DataHawk.Explorer.AppSettings.TreeNodes
{
	public class DataViewProvidersTreeNode : UIConfigTreeNode
	{
		private AddOnSetup _control;

		/// <summary>
		/// Staged changes, applied only by SaveChanges; one provider never sits in both lists.
		/// </summary>
		private List<DataViewProviderInfo> _deleteList = new List<DataViewProviderInfo>();
		private List<DataViewProviderInfo> _newList = new List<DataViewProviderInfo>();

		public DataViewProvidersTreeNode()
		{
			_control = new AddOnSetup(new DataViewProviderManager());

			_control.AddOnSelected += new AddOnActionEventHandler(Control_AddOnSelected);

			Text = "Data Views";

			foreach (DataViewProviderInfo info in Program.DataHawk.DataViewProviders)
			{
				DataViewProviderTreeNode node = new DataViewProviderTreeNode(info);
				node.NodeRemoved += new TreeNodeEventHandler(Node_NodeRemoved);
				Nodes.Add(node);
			}
		}

		private void Control_AddOnSelected(object sender, AddOnActionEventArgs args)
		{
			if (args.ActionType == AddOnActionTypeEnum.Selected)
			{
				lanriZo.DataHawk.API.Data.IDataViewProvider viewProvider
					= (lanriZo.DataHawk.API.Data.IDataViewProvider)Activator.CreateInstance(args.AddOnType);

				if (viewProvider == null) return;
				// A loaded provider gets the host too (DataHawkHost.LoadDataViewProvider).
				viewProvider.Host = Program.DataHawk;

				DataViewProviderInfo info = new DataViewProviderInfo
				{
					Instance = viewProvider,
					Name = viewProvider.GetType().Name,
					TypeName = viewProvider.GetType().AssemblyQualifiedName
				};

				_newList.Add(info);

				DataViewProviderTreeNode node = new DataViewProviderTreeNode(info);
				node.NodeRemoved += new TreeNodeEventHandler(Node_NodeRemoved);
				Nodes.Add(node);
			}
		}

		private void Node_NodeRemoved(ConfigurationTreeNode sender, TreeNodeEventArgs e)
		{
			DataViewProviderTreeNode node = e.Node as DataViewProviderTreeNode;

			if (node != null)
			{
				// A provider created in this session is not yet in the program's list, so dropping
				// it from the new list undoes it completely.
				if (_newList.Contains(node.ProviderInfo))
				{
					_newList.Remove(node.ProviderInfo);
				}
				else
				{
					_deleteList.Add(node.ProviderInfo);
				}
			}
		}

		public override bool ValidateInput()
		{
			List<string> nameList = new List<string>();

			// A case-sensitive exact match on the node text; with children "Grid" and "Grid", the
			// second one triggers the message and the save is refused.
			foreach (TreeNode node in Nodes)
			{
				if(nameList.Contains(node.Text))
				{
					MessageBox.Show("Duplicate data provider name found.", 
						"Data Provider Configuration",
						MessageBoxButtons.OK,
						MessageBoxIcon.Stop);

					return false;
				}

				nameList.Add(node.Text);
			}

			return base.ValidateInput();
		}		

		public override void SaveChanges()
		{
			// Deletions run before additions, and each list entry is applied once.
			foreach (DataViewProviderInfo info in _deleteList)
			{
				Program.DataHawk.DataViewProviders.Remove(info);
			}

			foreach (DataViewProviderInfo info in _newList)
			{
				Program.DataHawk.DataViewProviders.Add(info);
			}

			base.SaveChanges();
		}

		public sealed override UserControl ConfigurationControl
		{
			get { return _control; }
		}
	}
}
