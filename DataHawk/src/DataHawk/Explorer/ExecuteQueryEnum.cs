/*
 * Declares the modes a query execution request can be made in.
 */
namespace DataHawk.Explorer
{
	public enum ExecuteQueryEnum
	{
		Default,

		Refresh,

		RequestParameters
	}
}
