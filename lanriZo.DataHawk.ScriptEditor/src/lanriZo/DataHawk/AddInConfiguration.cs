/*
 * Object returned for the add-in configuration section, built from its XML node.
 */
using System.Xml;

namespace lanriZo.DataHawk
{
    public class AddInConfiguration
    {
        public AddInConfiguration(XmlNode section)
        {

        }
    }
}
