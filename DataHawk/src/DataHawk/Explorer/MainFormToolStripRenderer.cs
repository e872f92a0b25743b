/*
 * Declares the professional tool strip renderer, configured to draw square edges instead.
 */
using System.Windows.Forms;

namespace DataHawk.Explorer
{
	public class MainFormToolStripRenderer : ToolStripProfessionalRenderer
	{
		#region Constructors

		public MainFormToolStripRenderer() 
		{
			RoundedEdges = false;
		}

		#endregion
	}
}
