/*
 * Common base for configured script parameters: it keeps the configuration element, takes the name
 * from it, and routes every read of Value through the overridable GetValue.
 */
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.ScriptEngine;

namespace lanriZo.DataHawk.Core.Parameters
{
    public abstract class ScriptParameterBase : IScriptParameter
    {
        #region Constructors

        protected ScriptParameterBase(ParameterElement parameterElement)
        {
            _parameterElement = parameterElement;
            this.Name = Parameter.Name;
        }

        #endregion

        #region IScriptParameter Members

        public string Name { get; protected set; }

        public string Value
        {
            get
            {
                var result = GetValue();
                // A null or empty result falls back to the configured default, so after setting
                // Value to an empty string the getter returns DefaultValue.
                return string.IsNullOrEmpty(result) ? _parameterElement.DefaultValue : result;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Subclasses that override this ignore whatever was assigned through the setter.
        /// </summary>
        protected virtual string GetValue()
        {
            return _value;
        }
        #endregion

        #region Protected properties

        protected ParameterElement Parameter
        {
            get { return _parameterElement; }
        }

        #endregion

        #region fields

        private string _value;
        private readonly ParameterElement _parameterElement;

        #endregion

    }
}
