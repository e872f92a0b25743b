/*
 * XML-serializable provider for one kind of data view: it receives the host, creates the script
 * element for the view, an editor for that element in a script context, and the runtime view built
 * from an engine and element.
 */
using System.Xml.Serialization;

using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.API.ScriptEngine;

namespace lanriZo.DataHawk.API.Data
{
    public interface IDataViewProvider : IXmlSerializable
    {
        object Properties { get; set; }

        IDataHawkHost Host { set; }

        ScriptElement CreateElement();
        IScriptElementEditor CreateEditor(ScriptContext scriptContext, ScriptElement element);

        IDataView CreateView(IScriptEngine engine, ScriptElement element);
    }
}
