/*
 * Application entry point: builds the main form and a DataHawkHost, with config files under the
 * common app data path and messages logged to the form. It loads configuration and runs the form.
 * After the form closes, it saves configuration and disposes the query logger.
 */
using System;
using System.Windows.Forms;
using lanriZo.DataHawk.Core;
using System.IO;

namespace DataHawk.Explorer
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault( false );

			// The form is created first because the message logger needs its text box.
			var form = new ExplorerMainForm();
						
			Program.DataHawk = new DataHawkHost()
			{
				MasterConfigFile = Path.Combine( Application.CommonAppDataPath, "master.config" ),
				AddOnConfigPath = Path.Combine( Application.CommonAppDataPath, "addon.config" ),
				AddOnTypeConverter = new ReleaseAddOnTypeNameConverter(),
				MessageLogger = new TextBoxWriter( form.txtMessages ),
				QueryLogger = new QueryLogger()
			};
			Program.DataHawk.LoadConfiguration();

			form.LoadDataHawk();
			Program.DataHawk.SetHostForm( form );

			Application.Run( form );

			Program.DataHawk.SaveConfiguration();
			Program.DataHawk.QueryLogger.Dispose();
		}

		public static DataHawkHost DataHawk { get; internal set; }
	}
}
