/*
 * Supplies a configuration section titled "Add On Configuration" whose tree holds three top-level
 * nodes, for script selector providers, data providers and data view providers.
 */
using lanriZo.DataHawk.API;
using DataHawk.Explorer.AppSettings.TreeNodes;
using DataHawk.Explorer.AppSettings.Controls;
using System.Windows.Forms;
using lanriZo.DataHawk.API.Script;

namespace DataHawk.Explorer.AppSettings
{
    public class AddOnConfiguration : IConfigurationSelection
    {
        #region IConfigurationSelection Members
        public ConfigurationTreeNode[] GetConfigurationNodes()
        {
            // Each call builds a new array and new node instances, so no nodes are shared between
            // calls.
            return new ConfigurationTreeNode[]{
                    new ScriptSelectorProvidersTreeNode(), 
                    new DataProvidersTreeNode(),
                    new DataViewProvidersTreeNode()
            };
        }
        #endregion

        #region IConfigurationSelection Members


        public string Title
        {
            get { return "Add On Configuration"; }
        }

        #endregion
    }
}
