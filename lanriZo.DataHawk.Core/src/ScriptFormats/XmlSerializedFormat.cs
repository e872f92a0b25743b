/*
 * Reads and writes a script as XML by delegating to the script's own ReadXml and WriteXml methods.
 */
using System.Xml;
using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.Core.ScriptFormats
{
    public class XmlSerializedFormat
    {
        public virtual void Load(DataHawkScript scriptObject, XmlReader reader)
        {
            scriptObject.ReadXml(reader);
        }

        public virtual void WriteXml(DataHawkScript scriptObject, XmlWriter writer)
        {
            scriptObject.WriteXml(writer);
        }
    }
}
