/*
 * Exception that stores the provider name given to its constructor and overrides Message to report
 * that this name could not be located.
 */
using System;

namespace lanriZo.DataHawk.Core.Exceptions
{
    public class DataProviderNotFoundException : Exception
    {
        private string _name;

        public DataProviderNotFoundException(string providerName)
        {
            _name = providerName;
        }

        public override string Message
        {
            get
            {
                return string.Format("DataProvider '{0}' could not be located.", _name);
            }
        }

    }
}
