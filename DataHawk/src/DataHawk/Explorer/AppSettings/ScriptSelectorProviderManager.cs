/*
 * Tells the add-on setup control to offer types that implement the script selector provider
 * interface.
 */
using System;

using DataHawk.Explorer.AppSettings.Controls;

namespace DataHawk.Explorer.AppSettings
{
	public class ScriptSelectorProviderManager : IAddOnManager
	{
		#region IAddOnManager Members

		public Type BaseInterface
		{
			get { return typeof(lanriZo.DataHawk.API.Script.IScriptSelectorProvider); }
		}

		#endregion
	}
}
