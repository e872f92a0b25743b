/*
 * Maps the five built-in add-on types to short fixed names and back, so stored settings can name
 * them without assembly details. Both methods must list the same pairs to round-trip.
 */
using System;
using lanriZo.DataHawk.AddIns.Data;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.AddIns.FileSelector;
using lanriZo.DataHawk.AddIns.View;

namespace lanriZo.DataHawk.Core
{
	internal class ReleaseAddOnTypeNameConverter : IAddOnTypeConverter
	{
		#region IAddOnTypeConverter Members

		public Type GetAddOnType(string typeName)
		{
			Type result = null;

			// Exact, case-sensitive match; the name TextProvider stands for TextParserProvider,
			// and unknown names leave the result null.
			switch (typeName)
			{
				case("FileSelectorProvider"):
					result = typeof(FileSelectorProvider);
					break;
				case("SqlProvider"):
					result = typeof(SqlProvider);
					break;
				case("TextProvider"):
					result = typeof(TextParserProvider);
					break;
				case("GridViewProvider"):
					result = typeof(GridViewProvider);
					break;
				case("TextViewProvider"):
					result = typeof(TextViewProvider);
					break;
			};

			return result;
		}

		public string GetAddOnName(Type type)
		{
			if (type == typeof(FileSelectorProvider))
				return "FileSelectorProvider";
			if (type == typeof(SqlProvider))
				return "SqlProvider";
			if(type == typeof(TextParserProvider))
				return "TextProvider";
			if (type == typeof(GridViewProvider))
				return "GridViewProvider";
			if (type == typeof(TextViewProvider))
				return "TextViewProvider";

			// Any type other than the five built-in add-ons has no short name here.
			return null;
		}

		#endregion
	}
}
