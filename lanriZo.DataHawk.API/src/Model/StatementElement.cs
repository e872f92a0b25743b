/*
 * Parameterized script element stored under the XML element name Statement.
 */
namespace lanriZo.DataHawk.API.Model
{
    public class StatementElement : ParameterizedElement
    {
        public StatementElement(IDataHawkHost environment)
            : base(environment, "Statement")
        {
        }
    }
}
