/*
 * Registries a host keeps for data sources and for data, data view and script selector providers.
 * Each entry pairs an instance, which may be absent, with its raw configuration string and a name,
 * so the entry survives when its provider cannot be loaded. The list classes add lookup by name on
 * top of List<T>.
 */
using System;
using System.Collections.Generic;


using System.Windows.Forms;


using System.Xml.Serialization;
using System.Diagnostics;





using lanriZo.DataHawk.API.Data;


using lanriZo.DataHawk.API.Script;

using lanriZo.DataHawk.API.ScriptEngine;

namespace lanriZo.DataHawk.API
{
    [DebuggerDisplay("Name = {Name} Provider = {ProviderName}")]
    public class DataSourceItem
    {
        public IDataSource DataSource { get; set; }

        /// <summary>
        /// Use this only when the data source doesn't load yet.
        /// Use it when the provider is not installed.
        /// </summary>
        public string ConfigurationString { get; set; }

        /// <summary>
        /// Name of the provider behind DataSource; shown with Name in the debugger display.
        /// </summary>
        public string ProviderName { get; set; }
        public string Name { get; set; }
    }

    

    /// <summary>
    /// Base entry for every provider kind; implementing INamedConfiguration lets
    /// ProviderList&lt;T&gt; find it by Name.
    /// </summary>
    public class ProviderInfo<TProvider> : INamedConfiguration
    {
        public TProvider Instance { get; set; }

        /// <summary>
        /// Use this only when the provider is null.
        /// Use it when the provider is not installed.
        /// </summary>
        public string ConfigurationString { get; set; }

        public string Name { get; set; }
        public string TypeName { get; set; }
    }

    

    [DebuggerDisplay("Name = {Name}")]
    public class DataProviderInfo : ProviderInfo<IDataProvider>
    {
        public Guid ID { get; set; }
    }

    [DebuggerDisplay("Name = {Name}")]
    public class DataViewProviderInfo : ProviderInfo<IDataViewProvider>
    {
    }

    [DebuggerDisplay("Name = {Name}")]
    public class ScriptSelectorProviderInfo : ProviderInfo<IScriptSelectorProvider>
    {
    }



    public class DataSourceList : List<DataSourceItem>
    {
        /// <summary>
        /// Both names are plain strings that nothing here checks against the entries in the list.
        /// </summary>
        public string DefaultDataSource { get; set; }

        public string ActiveDataSourceName { get; set; }

        /// <summary>
        /// Uses List.Find with ordinal, case-sensitive matching: the first match wins when names
        /// repeat, and null comes back when none matches, so "sales" does not find "Sales".
        /// </summary>
        public DataSourceItem this[string name]
        {
            get { return Find(ds => ds.Name == name); }
        }

        public DataSourceItem GetDataSource(string name)
        {
            return Find(ds => ds.Name == name);
        }
    }

    public class ProviderList<TItem> : List<TItem>
        where TItem : INamedConfiguration
    {
        /// <summary>
        /// Returns default(TItem), null for the provider info classes, when no item matches;
        /// duplicate names resolve to the first.
        /// </summary>
        public TItem this[string name]
        {
            get { return Find(ds => ds.Name == name); }
        }
    }

    public class DataSourceProviderList : ProviderList<DataProviderInfo>
    {
    }

    public class DataViewProviderList : ProviderList<DataViewProviderInfo>
    {
    }

    public class ScriptSelectorProviderList : ProviderList<ScriptSelectorProviderInfo>
    {
    }
}
