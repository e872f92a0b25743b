/*
 * Settings node labelled Message Logger whose property page edits the message logger's
 * configuration object.
 */
using System.Windows.Forms;

namespace DataHawk.Explorer.AppSettings.TreeNodes
{
	public class MessageLoggerTreeNode : PropertyPageTreeNode
	{
		public MessageLoggerTreeNode()
		{
			this.Properties = Program.DataHawk.MessageLogger.Configuration;
			Text = "Message Logger"; 
		}
	}
}
