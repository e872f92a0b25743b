/*
 * Settings node that lists the registered script selector providers as children and holds
 * additions and removals back until saving. Choosing a type in the add-on setup control creates an
 * instance, wraps it in an info record, queues it as new and adds a child node. Removing a child
 * either cancels a queued addition or queues a deletion. ValidateInput rejects duplicate child
 * names before the base check, and SaveChanges applies the deletions and then the additions to the
 * program's provider list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using lanriZo.DataHawk.API;
using DataHawk.Explorer.AppSettings.Controls;
using DataHawk.Explorer.AppSettings.TreeNodes;

namespace DataHawk.Explorer.AppSettings
{
	public class ScriptSelectorProvidersTreeNode : UIConfigTreeNode
	{
		private AddOnSetup _control;

		/// <summary>
		/// Pending changes: providers to drop from the program's list, and providers created since
		/// the page opened; neither list touches the program's list before SaveChanges.
		/// </summary>
		private List<ScriptSelectorProviderInfo> _deleteList = new List<ScriptSelectorProviderInfo>();
		private List<ScriptSelectorProviderInfo> _newList = new List<ScriptSelectorProviderInfo>();

		public ScriptSelectorProvidersTreeNode()
		{
			_control = new AddOnSetup(new ScriptSelectorProviderManager());

			_control.AddOnSelected += new AddOnActionEventHandler(Control_AddOnSelected);

			Text = "Script Selectors";

			foreach (ScriptSelectorProviderInfo info in Program.DataHawk.ScriptSelectorProviders)
			{
				ScriptSelectorProviderTreeNode node = new ScriptSelectorProviderTreeNode(info);
				node.NodeRemoved += new TreeNodeEventHandler(Node_NodeRemoved);
				Nodes.Add(node);
			}
		}

		private void Control_AddOnSelected(object sender, AddOnActionEventArgs args)
		{
			if (args.ActionType == AddOnActionTypeEnum.Selected)
			{
				lanriZo.DataHawk.API.Script.IScriptSelectorProvider selectorProvider
					= (lanriZo.DataHawk.API.Script.IScriptSelectorProvider)Activator.CreateInstance(args.AddOnType);

				if (selectorProvider == null) return;

				ScriptSelectorProviderInfo info = new ScriptSelectorProviderInfo
				{
					Instance = selectorProvider,
					Name = selectorProvider.GetType().Name,
					TypeName = selectorProvider.GetType().AssemblyQualifiedName
				};

				_newList.Add(info);

				ScriptSelectorProviderTreeNode node = new ScriptSelectorProviderTreeNode(info);
				node.NodeRemoved += new TreeNodeEventHandler(Node_NodeRemoved);
				Nodes.Add(node);
			}
		}

		private void Node_NodeRemoved(ConfigurationTreeNode sender, TreeNodeEventArgs e)
		{
			ScriptSelectorProviderTreeNode node = e.Node as ScriptSelectorProviderTreeNode;

			if (node != null)
			{
				// A provider added and then removed before saving never reached the program's
				// list, so taking it off the new list is enough.
				if (_newList.Contains(node.ProviderItem))
				{
					_newList.Remove(node.ProviderItem);
				}
				else
				{
					_deleteList.Add(node.ProviderItem);
				}
			}
		}

		public override bool ValidateInput()
		{
			List<string> nameList = new List<string>();

			// Names are compared exactly, so "A" and "a" do not clash, and the first repeat stops
			// the check.
			foreach (TreeNode node in Nodes)
			{
				if (nameList.Contains(node.Text))
				{
					MessageBox.Show("Duplicate name found.",
						"Script Selector Configuration",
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
			foreach (ScriptSelectorProviderInfo info in _deleteList)
			{
				Program.DataHawk.ScriptSelectorProviders.Remove(info);
			}

			foreach (ScriptSelectorProviderInfo info in _newList)
			{
				Program.DataHawk.ScriptSelectorProviders.Add(info);
			}

			base.SaveChanges();
		}

		public sealed override UserControl ConfigurationControl
		{
			get { return _control; }
		}
	}
}
