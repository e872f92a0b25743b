/*
 * Carries the configuration tree node that an event concerns.
 */
using System.Windows.Forms;

namespace DataHawk.Explorer.AppSettings
{
    public class TreeNodeEventArgs
    {
        public ConfigurationTreeNode Node { get; set; }
    }
}
