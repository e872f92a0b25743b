/*
 * XML-serializable factory that creates data sources either from an XML reader or without any
 * input.
 */
using System.Xml.Serialization;

namespace lanriZo.DataHawk.API.Data
{
    public interface IDataProvider : IXmlSerializable
    {
        object Properties { get; set; }

        IDataSource CreateDataSource(System.Xml.XmlReader reader);
        
        IDataSource CreateDataSource();
    }
}
