/*
 * Maps add-on type names to types and back, and declares a delegate that processes one XML node.
 */
using System;
using System.Xml;

namespace lanriZo.DataHawk.API
{
    public delegate void ElementProcessor(XmlReader node);

    public interface IAddOnTypeConverter
    {
        Type GetAddOnType(string typeName);
        string GetAddOnName(Type type);
    }
}
