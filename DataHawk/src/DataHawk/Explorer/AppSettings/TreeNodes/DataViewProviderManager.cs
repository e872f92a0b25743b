/*
 * Tells the add-on setup control to offer types that implement the data view provider interface.
 */
using System;

using lanriZo.DataHawk.API.Data;
using DataHawk.Explorer.AppSettings.Controls;

namespace DataHawk.Explorer.AppSettings.TreeNodes
{
	public class DataViewProviderManager : IAddOnManager
	{

		#region IAddOnManager Members

		public Type BaseInterface
		{
			get { return typeof(IDataViewProvider);}
		}

		#endregion
	}
}
