/*
 * Declares the contract for add-on managers, which expose their base interface type.
 */
using System;

using lanriZo.DataHawk.API;

namespace DataHawk.Explorer.AppSettings.Controls
{
	public interface IAddOnManager
	{
		Type BaseInterface { get; }
	}
}
