/*
 * A user input parameter that adds nothing to the base: a plain typed text value.
 */
using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.Core.Parameters
{
    public class FreeTextUserInputParameter : UserInputParameter
    {
        public FreeTextUserInputParameter(ParameterElement parameter) : base(parameter)
        {
            
        }
    }
}
