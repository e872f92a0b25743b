/*
 * A Parameters collection that looks up parameters by name or by Source and reads each Parameter
 * child into a new ParameterElement.
 */
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Linq;

namespace lanriZo.DataHawk.API.Model
{
    public class ParameterElementCollection : ScriptElementCollection<ParameterElement>
    {
        public ParameterElementCollection(IDataHawkHost environment) : base(environment, "Parameters") { }

        public ParameterElement this[string name]
        {
            // First throws InvalidOperationException when no parameter has this name; with
            // duplicate names the earliest one wins.
            get { return this.First(item => item.Name == name); }
        }

        public IEnumerable<ParameterElement> SelectSource(SourceEnum source)
        {
            // The filter is deferred, so it reflects the collection and each Source as they are at
            // enumeration time.
            return this.Where(item => item.Source == source);
        }

        protected override ParameterElement CreateElement()
        {
            return new ParameterElement(Host);
        }

        protected override string ChildElementName
        {
            get { return "Parameter"; }
        }

        protected override void ReadElementContent(XmlDataReader reader)
        {
            reader.AddElementProcessor(this.ChildElementName, ReadParameterElement);
        }

        void ReadParameterElement(XmlReader reader)
        {
            var item = new ParameterElement(Host);
            // The parameter joins the collection before its content is read, and reading appends
            // without clearing earlier entries.
            this.Add(item);
            item.ReadXml(reader);
        }

    }
}
