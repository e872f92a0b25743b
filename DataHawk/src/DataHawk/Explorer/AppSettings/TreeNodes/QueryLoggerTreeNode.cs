/*
 * Settings node labelled Query Logger that edits the query logger's configuration, and leaves the
 * page's properties unset when no logger exists.
 */
using System.Windows.Forms;

namespace DataHawk.Explorer.AppSettings.TreeNodes
{
	public class QueryLoggerTreeNode : PropertyPageTreeNode
	{
		public QueryLoggerTreeNode()
		{
			if(Program.DataHawk.QueryLogger != null)
			{
				this.Properties = Program.DataHawk.QueryLogger.Configuration; 		
			}

			Text = "Query Logger"; 
		}
	}
}
