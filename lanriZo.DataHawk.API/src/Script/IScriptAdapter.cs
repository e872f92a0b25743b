/*
 * XML-serializable script source that loads or saves a DataHawkScript and reports which of the two
 * it supports.
 */
using System.Xml.Serialization;

using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.API.Script
{
    public interface IScriptAdapter : IXmlSerializable
    {
        void LoadScript(DataHawkScript script);
        void SaveScript(DataHawkScript script);

        bool SupportsLoad { get; }
        bool SupportsSave { get; }
    }
}
