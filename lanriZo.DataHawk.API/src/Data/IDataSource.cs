/*
 * XML-serializable data source that creates data services and reports whether it is editor-only.
 */
using System.Xml.Serialization;


namespace lanriZo.DataHawk.API.Data
{
    public interface IDataSource : IXmlSerializable
    {
        object Properties { get; set; }

        IDataService CreateDataService();
        bool EditorOnly { get; }
    }
}
