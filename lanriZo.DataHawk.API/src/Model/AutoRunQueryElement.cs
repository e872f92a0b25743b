/*
 * A QueryElement that reads and writes under the element name AutoRunQuery.
 */
namespace lanriZo.DataHawk.API.Model
{
    public class AutoRunQueryElement : QueryElement
    {
        public AutoRunQueryElement(IDataHawkHost environment)
            : base(environment, "AutoRunQuery")
        {
        }
    }
}
