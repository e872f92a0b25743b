/*
 * Base for parameters the user fills in on a property page. The constructor sets the caption
 * (display name, else name), the description (the name) and visibility; ReadOnly stays false and
 * Category stays null unless a subclass sets them through the protected setters.
 */
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.ScriptEngine;

namespace lanriZo.DataHawk.Core.Parameters
{
    public abstract class UserInputParameter : ScriptParameterBase, IPropertyPageParameter
    {
        #region Constructors

        protected UserInputParameter(ParameterElement parameter)
            : base(parameter)
        {
            Caption = string.IsNullOrEmpty(Parameter.DisplayName) ? Parameter.Name : Parameter.DisplayName;
            Description = Parameter.Name;
            Visible = true;
            
        }
        #endregion


        #region IPropertyPageParameter Members

        public string Caption { get; protected set; }

        public bool ReadOnly { get; protected set; }

        public bool Visible { get; protected set; }

        public string Category { get; protected set; }

        public string Description { get; protected set; }
        #endregion

    }
}
