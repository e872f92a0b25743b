using System.Xml;
using System.Configuration;

namespace lanriZo.DataHawk
{
	/// <summary>
	/// Handler for the "AddIns" section in App.config.
	/// </summary>
	public class AddInConfigurationHandler : IConfigurationSectionHandler
	{
		/// <summary>
		/// Tag "AddIns".
		/// </summary>
		public const string AppConfigTag = "AddIns";

		/// <summary>
		/// Constructor.
		/// </summary>
		public AddInConfigurationHandler()
		{
		}
		#region IConfigurationSectionHandler Members

		/// <summary>
		/// This method implements the interface IConfigurationSectionHandler.
		/// Create method is called by .Net framework to parse our custom section
		/// in the App.config file.
		/// </summary>
		/// <param name="parent">Parent object.</param>
		/// <param name="configContext">Configuration context object.</param>
		/// <param name="section">Section XML node.</param>
		public object Create(object parent, object configContext, XmlNode section)
		{
			// Each Create call builds a new configuration from the section node that is passed in.
			return new AddInConfiguration(section);
		}
		#endregion

		/// <summary>
		/// Returns null on every call, so callers must handle null.
		/// </summary>
		public static AddInConfiguration ReportSectionConfiguration
		{
			get
			{
                return null;
			}
		}
	}
}
