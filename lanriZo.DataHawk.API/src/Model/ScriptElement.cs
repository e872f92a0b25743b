/*
 * Base for script model elements. WriteXml wraps the subclass content in ElementName tags. ReadXml
 * hands the subclass an XmlDataReader positioned on the start tag, where it reads attributes and
 * registers child processors. Only afterwards does Read walk the children, so registration must be
 * finished before ReadElementContent returns.
 */
using System.Xml;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml.Schema;
using lanriZo.DataHawk.API;
using System.Diagnostics;

namespace lanriZo.DataHawk.API.Model
{
    public abstract class ScriptElement : IScriptElement, IXmlSerializable
    {
        #region Properties

        [Browsable(false)]
        public string ElementName { get; private set; }

        /// <summary>
        /// Subclasses pass this same host to the child elements they create.
        /// </summary>
        protected IDataHawkHost Host { get; private set; }

        #endregion

        #region .CTOR

        public ScriptElement(IDataHawkHost environment, string elementName)
        {
            this.ElementName = elementName;
            Host = environment;
        }

        #endregion

        #region Abstract methods

        protected abstract void WriteElementContent(XmlWriter writer);
        protected abstract void ReadElementContent(XmlDataReader reader);

        #endregion

        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        [DebuggerStepThrough]
        public virtual void ReadXml(System.Xml.XmlReader reader)
        {
            XmlDataReader rdr = new XmlDataReader(reader);
            ReadElementContent(rdr);
            // Attributes were read above while the reader still sat on the start tag; Read now
            // moves into the children and dispatches them.
            rdr.Read();
            rdr.Close();
        }

        [DebuggerStepThrough]
        public virtual void WriteXml(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement(this.ElementName);
            WriteElementContent(writer);
            writer.WriteEndElement();
        }

        #endregion

        protected void SetElementSelector()
        {
        }

    }


}
