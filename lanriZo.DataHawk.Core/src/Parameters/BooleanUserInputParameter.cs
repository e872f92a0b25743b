/*
 * Drop-down user input parameter with two fixed choices, "1" shown as Yes and "0" as No. The base
 * receives null for its second argument, and the constructor then fills DropDownValues with a new
 * dictionary.
 */
using System.Windows.Forms;
using lanriZo.DataHawk.API.Data;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.ScriptEngine;
using System.Collections.Generic;

namespace lanriZo.DataHawk.Core.Parameters
{
    public class BooleanUserInputParameter : DropDownUserInputParameter
    {
        public BooleanUserInputParameter(ParameterElement parameter)
            : base(parameter, null)
        {
            DropDownValues = new Dictionary<string, string>();
            DropDownValues.Add("1", "Yes");
            DropDownValues.Add("0", "No");
        }
    }
}
