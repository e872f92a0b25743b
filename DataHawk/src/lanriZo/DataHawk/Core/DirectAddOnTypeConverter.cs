/*
 * Maps add-on types to and from their assembly-qualified names, so any loadable type can be stored
 * and found again; an unknown name gives null.
 */
using System;

using lanriZo.DataHawk.API;

namespace lanriZo.DataHawk.Core
{
	internal class DirectAddOnTypeConverter : IAddOnTypeConverter
	{
		#region IAddOnTypeConverter Members

		public System.Type GetAddOnType(string typeName)
		{
			return Type.GetType(typeName);
		}

		public string GetAddOnName(System.Type type)
		{
			return type.AssemblyQualifiedName;
		}

		#endregion
	}
}
