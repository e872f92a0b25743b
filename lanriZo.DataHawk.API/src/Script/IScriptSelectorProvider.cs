/*
 * XML-serializable provider with a label that creates selectors for opening and for saving
 * scripts.
 */
using System.Windows.Forms;

using System.Xml.Serialization;

namespace lanriZo.DataHawk.API.Script
{
    public interface IScriptSelectorProvider : IXmlSerializable
    {
        object Properties { get; set; }

        IScriptSelector CreateOpenSelector();
        IScriptSelector CreateSaveSelector();

        string Label { get; }
    }
}
