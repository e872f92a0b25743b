using System.Xml;
using System.Xml.Schema;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Data;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.API.ScriptEngine;

namespace lanriZo.DataHawk.AddIns.View
{
    /// <summary>
    /// What the view providers share: they have no settings of their own, so Properties stays null
    /// and nothing is read or written. It leaves IDataViewProvider to each provider, so that the add-on
    /// search lists only those.
    /// </summary>
    public abstract class DataViewProviderBase
    {
        public object Properties { get; set; }

        public IDataHawkHost Host
        {
            set { HostApplication = value; }
        }

        protected IDataHawkHost HostApplication { get; private set; }

        public abstract ScriptElement CreateElement();

        public abstract IScriptElementEditor CreateEditor(ScriptContext scriptContext, ScriptElement element);

        public abstract IDataView CreateView(IScriptEngine engine, ScriptElement element);

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // A view provider keeps no settings.
        }

        public void WriteXml(XmlWriter writer)
        {
            // A view provider keeps no settings.
        }
    }
}
