/*
 * Services the host application exposes to add-ons: message and query loggers, a status display,
 * the registries of data sources and providers, the most recent script adapters, factories for
 * script editors and runners, and loading and saving of configuration.
 */
using System.Collections.Generic;


using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.API.Core;

namespace lanriZo.DataHawk.API
{
    public interface IDataHawkHost
    {
        IMessageLogger MessageLogger { get; }
        
        IQueryLogger QueryLogger { get; }

        IAddOnTypeConverter AddOnTypeConverter { get; }

        void ShowStatus(string message);

        /// <summary>
        /// Gets the data sources.
        /// </summary>
        /// <value>The data sources.</value>
        DataSourceList DataSources { get; }

        DataSourceItem GetDataSource(string name);

        string ActiveDataSourceName { get; set; }
        string DefaultDataSourceName { get; set; }

        /// <summary>
        /// Gets the data source providers.
        /// </summary>
        /// <value>The data source providers.</value>
        DataSourceProviderList DataSourceProviders { get; }

        DataViewProviderList DataViewProviders { get; }

        ScriptSelectorProviderList ScriptSelectorProviders { get; }

        List<IScriptAdapter> MostRecentItems { get; }

        /// <summary>
        /// Each factory has a named and an unnamed overload; the name selects which editor or
        /// runner to build.
        /// </summary>
        IScriptEditor CreateEditor(string editor);
        IScriptEditor CreateEditor();

        IScriptRunner CreateRunner(string runner);
        IScriptRunner CreateRunner();

        void LoadConfiguration();
        void SaveConfiguration();
    }

    

    public interface INamedConfiguration
    {
        string Name { get; }
    }

    

    
}
