/*
 * Exposes one value from a table view's context as a read-only script parameter. The configuration
 * names a table and a data key, and each read of Value looks them up through the context provider,
 * so the result follows whatever that context holds when Value is read.
 */
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.ScriptEngine;
using lanriZo.DataHawk.Core.ScriptEngine;

namespace lanriZo.DataHawk.Core.Parameters
{
    public class DataViewParameter : ScriptParameterBase, IPropertyPageParameter
    {
        private readonly IDataViewContextProvider _dataViewContextProvider;

        #region Constructors

        public DataViewParameter(ParameterElement parameterElement, IDataViewContextProvider dataViewContextProvider)
            : base(parameterElement)
        {
            _dataViewContextProvider = dataViewContextProvider;
            // Falls back to the parameter name when no display name is set.
            Caption = string.IsNullOrEmpty(Parameter.DisplayName) ? Parameter.Name : Parameter.DisplayName;
            ReadOnly = true;
            Category = "Table View";
            Visible = true;
        }

        #endregion

        protected override string GetValue()
        {
            // A configuration that is not a table view element, no context for the table, or an
            // absent key each yields an empty string, which the base Value getter then replaces
            // with the default value.
            var configuration = Parameter.Configuration as TableViewParameterElement;
            if (configuration != null)
            {
                var context = _dataViewContextProvider[configuration.TableName];
                if (context != null)
                {
                    if (context.Data.ContainsKey(configuration.DataKey))
                        return context.Data[configuration.DataKey];
                }
            }
            return "";
        }

        #region IPropertyPageParameter Members

        public string Caption
        {
            get;
            private set;
        }

        public bool ReadOnly
        {
            get;
            private set;
        }

        public bool Visible
        {
            get;
            private set;
        }

        public string Category
        {
            get;
            private set;
        }

        public string Description
        {
            get;
            private set;
        }
        #endregion
    }
}
