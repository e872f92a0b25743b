/*
 * A collection of Query children, named Queries by default or by the caller's element name, each
 * created as a QueryElement with the collection's host.
 */
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Linq;

namespace lanriZo.DataHawk.API.Model
{
    public class QueryElementCollection : ScriptElementCollection<QueryElement>
    {
        public QueryElementCollection(IDataHawkHost environment) : base(environment, "Queries") { }
        public QueryElementCollection(IDataHawkHost environment, string elementName) : base(environment, elementName) { }

        public QueryElement this[string name]
        {
            // Throws InvalidOperationException if no query has this name; with duplicates the
            // first match wins.
            get { return this.First(item => item.Name == name); }
        }

        protected override QueryElement CreateElement()
        {
            return new QueryElement(Host);
        }


        protected override string ChildElementName
        {
            get { return "Query"; }
        }
    }
}
