/*
 * Contract for add-ons that receive their settings as an XML configuration string.
 */
namespace lanriZo.DataHawk.API.Core
{
    public interface IDataHawkAddOn
    {
        void Initialize(string xmlConfig);
    }
}
