/*
 * Declares the callback signature for handling one XML reader node.
 */
using lanriZo.DataHawk.API;
using System.Xml;
using lanriZo.DataHawk.API.Data;
using lanriZo.DataHawk.API.Core;

namespace lanriZo.DataHawk.Core
{
	public delegate void ElementProcessor( XmlReader node );
}
