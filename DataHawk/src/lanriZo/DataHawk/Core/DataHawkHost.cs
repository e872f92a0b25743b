/*
 * Holds the application's runtime configuration: the three add-on provider lists (data, data view
 * and script selector), the data sources and the most recent script items. It reads and writes
 * this configuration as two XML files. LoadConfiguration expects AddOnConfigPath, MasterConfigFile
 * and AddOnTypeConverter to be set first, and it loads add-ons before data sources because each
 * data source is created through its provider, looked up by name. Each XML element is passed by an
 * XmlDataReader to a callback, which captures the element's outer XML, parses it again and builds
 * an instance. Entries that fail to load are kept with a null instance and their raw XML, so
 * SaveConfiguration writes them back unchanged through a temp file that is copied over the target.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using DataHawk.Explorer;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Data;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.AddIns;
using lanriZo.DataHawk.API.Core;
using lanriZo.DataHawk.ScriptEditor;

namespace lanriZo.DataHawk.Core
{
    public class DataHawkHost :IDataHawkHost
    {
        private ExplorerMainForm _hostForm;

        public string AddOnConfigPath { get; set; }
        public string MasterConfigFile { get; set; }

        public DataHawkHost()
        {
        }

        /// <summary>
        /// Must be called before ShowStatus, which writes to this form's status label.
        /// </summary>
        public void SetHostForm(ExplorerMainForm form)
        {
            _hostForm = form;
        }

        /// <summary>
        /// The editor argument is not used, and every call returns a new Editor.
        /// </summary>
        public IScriptEditor CreateEditor(string editor)
        {
            return new ScriptEditor.Editor();
        }

        public IScriptEditor CreateEditor()
        {
            return new ScriptEditor.Editor();
        }

        /// <summary>
        /// The runner argument is not used, and every call returns a new Runner.
        /// </summary>
        public IScriptRunner CreateRunner(string runner)
        {
            return new ScriptRunner.Runner();
        }

        public IScriptRunner CreateRunner()
        {
            return new ScriptRunner.Runner();
        }

        /// <summary>
        /// Replaced with a new, empty list by LoadMasterConfig, and null until LoadConfiguration
        /// has run.
        /// </summary>
        public List<IScriptAdapter> MostRecentItems { get; private set; }

        /// <summary>
        /// Replaced by LoadAddOnConfig on each load. LoadDataSource looks providers up in it by
        /// name.
        /// </summary>
        public DataSourceProviderList DataSourceProviders { get; private set; }

        public DataViewProviderList DataViewProviders { get; private set; }

        public ScriptSelectorProviderList ScriptSelectorProviders { get; private set; }

        public IAddOnTypeConverter AddOnTypeConverter { get; internal set; }

        public IMessageLogger MessageLogger { get; internal set; }
        public IQueryLogger QueryLogger { get; internal set; }

        public DataSourceList DataSources { get; private set; }

        public string ActiveDataSourceName { get; set; }
        public string DefaultDataSourceName { get; set; }

        /// <summary>
        /// The name is resolved by fallback: an explicit name wins, then ActiveDataSourceName, then
        /// DefaultDataSourceName. For example, GetDataSource(null) with no active source and the
        /// default set to Main looks up Main. If all three are null, the method throws.
        /// </summary>
        public DataSourceItem GetDataSource(string name)
        {
            name = name ?? ActiveDataSourceName ?? DefaultDataSourceName;
            if (name == null)
                throw new NullReferenceException("Data Source is not available");
            return DataSources.GetDataSource(name);
        }

        public void LoadConfiguration()
        {
            // Add-ons must be loaded first, because LoadDataSource looks up each source's provider
            // in DataSourceProviders to create its DataSource.
            LoadAddOnConfig();
            LoadMasterConfig();

            // A missing or failed script selector still counts toward Count, because failed
            // entries are added with a null instance. The warning therefore appears only when no
            // ScriptSelector element was read at all.
            if (ScriptSelectorProviders.Count == 0)
            {
                MessageBox.Show("No script selectors loaded. You will not be able to open or save any scripts.", "Data Hawk Explorer", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void LoadMasterConfig()
        {
            DataSources = new DataSourceList();
            MostRecentItems = new List<IScriptAdapter>();

            // A missing file leaves the lists empty and raises no error.
            if (File.Exists(MasterConfigFile))
            {
                var reader = new XmlDataReader(MasterConfigFile);
                reader.AddElementProcessor("MostRecentItems", LoadMostRecentItems);
                reader.AddElementProcessor("DataSources", LoadDataSources);
                // The reader is closed even if an element processor throws, and the exception
                // still reaches the caller.
                try
                {
                    reader.Read();
                }
                finally
                {
                    reader.Close();
                }
            }
        }

        private void LoadMostRecentItems(XmlReader reader)
        {
            // A nested reader over the current MostRecentItems element, which passes each Item
            // child to LoadMostRecentItem.
            var recentReader = new XmlDataReader(reader);
            recentReader.AddElementProcessor("Item", LoadMostRecentItem);
            recentReader.Read();
            recentReader.Close();
        }

        private void LoadMostRecentItem(XmlReader reader)
        {
            // The Type attribute holds the assembly-qualified name that SaveMostRecentItems
            // writes.
            var typeName = reader.GetAttribute("Type");
            var type = Type.GetType(typeName);
            // An item whose type no longer resolves is left out; the others still load.
            var item = type == null ? null : Activator.CreateInstance(type) as IScriptAdapter;
            if (item == null)
                return;
 
            // The item reads its own content from the same Item element that carried the Type
            // attribute.
            item.ReadXml(reader);
            MostRecentItems.Add(item);
        }

        private void LoadDataSources(XmlReader reader)
        {
            // Read while the reader is still on the DataSources start tag, before the nested
            // reader moves through the children.
            string defaultName = reader.GetAttribute("Default");
            var dsReader = new XmlDataReader(reader);
            dsReader.AddElementProcessor("DataSource", LoadDataSource);
            dsReader.Read();
            dsReader.Close();

            // An explicit Default attribute overrides the first-source fallback that
            // LoadDataSource set while reading the children, because this assignment runs
            // afterwards.
            if (defaultName != null)
                DefaultDataSourceName =  defaultName; 
        }

        private void LoadDataSource(XmlReader reader)
        {
            // The whole element is captured as text so it can be kept as ConfigurationString for
            // saving and parsed again by a private reader. The Read call on that reader moves it
            // onto the element's start tag so its attributes can be read.
            var cfgString = reader.ReadOuterXml();
            var cfgReader = XmlReader.Create(new StringReader(cfgString));
            cfgReader.Read();
            var name = cfgReader.GetAttribute("Name");
            var provider = cfgReader.GetAttribute("DataProvider");
            var item = new DataSourceItem
                           {
                               Name = name,
                               ProviderName = provider,
                               ConfigurationString = cfgString,
                           };
            // When no provider with this name exists or it has no instance, the source gets no
            // DataSource. It stays in the list anyway and is saved back from its raw XML.
            var providerInfo = DataSourceProviders[provider];
            if (providerInfo != null && providerInfo.Instance != null)
                item.DataSource = providerInfo.Instance.CreateDataSource(cfgReader);

            DataSources.Add(item);

            // The first source read becomes the default unless a default is already set.
            if (DefaultDataSourceName == null)
                DefaultDataSourceName = item.Name;
        }

        private void LoadAddOnConfig()
        {
            DataSourceProviders = new DataSourceProviderList();
            DataViewProviders = new DataViewProviderList();
            ScriptSelectorProviders = new ScriptSelectorProviderList();

            // As with the master file, a missing add-on file leaves all three provider lists
            // empty.
            if (File.Exists(AddOnConfigPath))
            {
                var reader = new XmlDataReader(AddOnConfigPath);
                reader.AddElementProcessor("DataProvider", LoadDataProvider);
                reader.AddElementProcessor("DataView", LoadDataViewProvider);
                reader.AddElementProcessor("ScriptSelector", LoadScriptSelector);
                reader.Read();
                reader.Close();
            }
        }

        /// <summary>
        /// Both catch blocks turn a failure into a message box and a null instance, so the entry
        /// still enters the list and its XML survives the next save. A TypeLoadException carries
        /// the specific reason from CreateAddOnType, and any other exception gets a generic
        /// message.
        /// </summary>
        private void LoadDataProvider(XmlReader reader)
        {
            var cfgString = reader.ReadOuterXml();
            var cfgReader = XmlReader.Create(new StringReader(cfgString));
            cfgReader.Read();
            var name = cfgReader.GetAttribute("Name");
            var typeName = cfgReader.GetAttribute("Type");
            IDataProvider provider;

            try
            {
                // cfgReader is positioned on the element's start tag, which is where the
                // provider's ReadXml begins.
                provider = CreateAddOnType<IDataProvider>(typeName, cfgReader);
            }
            catch (TypeLoadException ex)
            {
                MessageBox.Show(ex.Message, "DataHawk", MessageBoxButtons.OK, MessageBoxIcon.Error);
                provider = null;
            }
            catch (Exception)
            {
                MessageBox.Show(string.Format("AddOn '{0}' could not be created.", typeName),
                                           "DataHawk", MessageBoxButtons.OK, MessageBoxIcon.Error);
                provider = null;
            }

            // Name and TypeName come from the attributes, so they are kept even when the instance
            // is null.
            DataSourceProviders.Add(new DataProviderInfo
                                       {
                                           Instance = provider,
                                           Name = name,
                                           TypeName = typeName,
                                           ConfigurationString = cfgString,
                                       });
            // cfgReader is closed only after the entry is added. Because exceptions from creation
            // are caught, this line is reached after a failed load as well.
            cfgReader.Close();
        }

        private void LoadDataViewProvider(XmlReader reader)
        {
            var cfgString = reader.ReadOuterXml();
            var cfgReader = XmlReader.Create(new StringReader(cfgString));
            cfgReader.Read();
            var name = cfgReader.GetAttribute("Name");
            var typeName = cfgReader.GetAttribute("Type");
            IDataViewProvider provider;

            try
            {
                provider = CreateAddOnType<IDataViewProvider>(typeName, cfgReader);
                // Assigned inside the try, so an exception from the Host setter is handled like a
                // creation failure and leaves the provider null.
                provider.Host = this;
            }
            catch (TypeLoadException ex)
            {
                MessageBox.Show(ex.Message, "DataHawk", MessageBoxButtons.OK, MessageBoxIcon.Error);
                provider = null;
            }
            catch (Exception)
            {
                MessageBox.Show(string.Format("AddOn '{0}' could not be created.", typeName),
                                           "DataHawk", MessageBoxButtons.OK, MessageBoxIcon.Error);
                provider = null;
            }

            DataViewProviders.Add(new DataViewProviderInfo
                                         {
                                             Instance = provider,
                                             Name = name,
                                             TypeName = typeName,
                                             ConfigurationString = cfgString,
                                         });

            cfgReader.Close();
        }

        private void LoadScriptSelector(XmlReader reader)
        {
            var cfgString = reader.ReadOuterXml();
            var cfgReader = XmlReader.Create(new StringReader(cfgString));
            cfgReader.Read();
            var name = cfgReader.GetAttribute("Name");
            var typeName = cfgReader.GetAttribute("Type");
            IScriptSelectorProvider provider;

            try
            {
                // Unlike data view providers, script selectors get no Host reference.
                provider = CreateAddOnType<IScriptSelectorProvider>(typeName, cfgReader);
            }
            catch (TypeLoadException ex)
            {
                MessageBox.Show(ex.Message, "DataHawk", MessageBoxButtons.OK, MessageBoxIcon.Error);
                provider = null;
            }
            catch (Exception)
            {
                MessageBox.Show(string.Format("AddOn '{0}' could not be created.", typeName),
                                           "DataHawk", MessageBoxButtons.OK, MessageBoxIcon.Error);
                provider = null;
            }

            ScriptSelectorProviders.Add(new ScriptSelectorProviderInfo
                                                 {
                                                     Instance = provider,
                                                     Name = name,
                                                     TypeName = typeName,
                                                     ConfigurationString = cfgString,
                                                 });

            cfgReader.Close();
        }

        /// <summary>
        /// Resolves typeName through AddOnTypeConverter, builds the type with its parameterless
        /// constructor and lets the instance read its settings from reader. Each failing step is
        /// reported as a TypeLoadException, and an exception from ReadXml is kept as the inner
        /// exception. An exception thrown by Activator itself, for example when there is no
        /// parameterless constructor, is not wrapped and reaches the callers' generic catch.
        /// </summary>
        private T CreateAddOnType<T>(string typeName, XmlReader reader) where T : class, IXmlSerializable
        {
            if (AddOnTypeConverter == null)
                throw new TypeLoadException("AddOnTypeConverter is not set.");

            var type = AddOnTypeConverter.GetAddOnType(typeName);
            if (type == null)
                throw new TypeLoadException(string.Format("AddOn '{0}' could not be resolved.", typeName));

            // The as cast gives null when the resolved type does not implement T, which turns that
            // case into a TypeLoadException below.
            var instance = Activator.CreateInstance(type) as T;
            if (instance == null)
                throw new TypeLoadException(string.Format("AddOn '{0}' could not be created.", typeName));

            try
            {
                instance.ReadXml(reader);
            }
            catch (Exception ex)
            {
                throw new TypeLoadException(string.Format("AddOn '{0}' could not be loaded.", typeName), ex);
            }

            return instance;
        }

        public void SaveConfiguration()
        {
            // The master file is written first, so if it fails the add-on file is not touched.
            SaveMasterConfig();
            SaveAddOnsConfig();
        }

        /// <summary>
        /// The file is written to a temp path and copied over the target only after the writer
        /// closes, so a failure while writing leaves the old file in place; the temp file is
        /// closed and deleted either way.
        /// </summary>
        private void SaveMasterConfig()
        {
            var settings = new XmlWriterSettings
            {
                ConformanceLevel = ConformanceLevel.Auto,
                Indent = true,
                OmitXmlDeclaration = true,
            };
            // GetTempFileName creates a new, empty file that the writer then overwrites.
            var fn = Path.GetTempFileName();
            var writer = XmlWriter.Create(fn, settings);
            try
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("GlobalConfig");

                SaveMostRecentItems(writer);
                SaveDataSources(writer);
            
                writer.WriteEndElement();
                writer.WriteEndDocument();
                // Closed before the copy so that all buffered output is in the temp file. The
                // Close in the finally block covers the case where writing fails before this
                // point.
                writer.Close();

                File.Copy(fn, MasterConfigFile, true);
            }
            finally
            {
                writer.Close();
                File.Delete(fn);
            }
        }

        private void SaveMostRecentItems(XmlWriter writer)
        {
            writer.WriteStartElement("MostRecentItems");

            foreach (var item in MostRecentItems)
            {
                writer.WriteStartElement("Item");
                // The assembly-qualified name lets LoadMostRecentItem rebuild the item with
                // Type.GetType and its parameterless constructor.
                writer.WriteAttributeString("Type", item.GetType().AssemblyQualifiedName);
                item.WriteXml(writer);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        private void SaveDataSources(XmlWriter writer)
        {
            writer.WriteStartElement("DataSources");
            // No default is left out, so that the first data source is the default again on load.
            if (DefaultDataSourceName != null)
                writer.WriteAttributeString("Default", DefaultDataSourceName);

            foreach (var item in DataSources)
            {
                // A source with a live DataSource is written fresh. Name and DataProvider become
                // attributes, the same ones LoadDataSource reads back, and the DataSource writes
                // its own settings.
                if (item.DataSource != null)
                {
                    writer.WriteStartElement("DataSource");
                    writer.WriteAttributeString("Name", item.Name);
                    writer.WriteAttributeString("DataProvider", item.ProviderName);
                    item.DataSource.WriteXml(writer);
                    writer.WriteEndElement();
                }
                else
                {
                    // Sources without a live DataSource are written back from the XML captured at
                    // load time, under their current name and provider.
                    var element = XElement.Parse(item.ConfigurationString);
                    element.SetAttributeValue("Name", item.Name);
                    element.SetAttributeValue("DataProvider", item.ProviderName);
                    element.WriteTo(writer);
                }
            }
            writer.WriteEndElement();
        }

        private void SaveAddOnsConfig()
        {
            // write temporary file
            var settings = new XmlWriterSettings
                               {
                                   ConformanceLevel = ConformanceLevel.Auto,
                                   Indent = true,
                                   OmitXmlDeclaration = true,
                               };
            var fn = Path.GetTempFileName();
            // The same temp-file and copy sequence as SaveMasterConfig, so a failure while writing
            // leaves the existing add-on file as it was.
            var writer = XmlWriter.Create(fn, settings);
            try
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("AddOns");

                SaveScriptSelectorProviders(writer);
                SaveDataProviders(writer);
                SaveDataViewProviders(writer);

                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Close();

                File.Copy(fn, AddOnConfigPath, true);
            }
            finally
            {
                writer.Close();
                File.Delete(fn);
            }
        }

        private void SaveDataProviders(XmlWriter writer)
        {
            // Providers are written directly under AddOns with no wrapping element, which matches
            // the DataProvider, DataView and ScriptSelector processors that LoadAddOnConfig
            // registers.
            foreach (var item in DataSourceProviders)
            {
                if (item.Instance != null)
                {
                    writer.WriteStartElement("DataProvider");
                    writer.WriteAttributeString("Name", item.Name);
                    // The Type attribute is produced by the add-on converter, the same converter
                    // CreateAddOnType uses through GetAddOnType when the file is loaded.
                    writer.WriteAttributeString("Type", GetProviderTypeName(item.Instance));
                    item.Instance.WriteXml(writer);
                    writer.WriteEndElement();
                }
                else
                {
                    // An entry that failed to load is copied back exactly as captured at load
                    // time, including its element name and attributes. The true argument also
                    // copies default attributes.
                    writer.WriteNode(XmlReader.Create(new StringReader(item.ConfigurationString)), true);
                }
            }
        }

        private void SaveDataViewProviders(XmlWriter writer)
        {
            foreach (var item in DataViewProviders)
            {
                if (item.Instance != null)
                {
                    writer.WriteStartElement("DataView");
                    writer.WriteAttributeString("Name", item.Name);
                    writer.WriteAttributeString("Type", GetProviderTypeName(item.Instance));
                    item.Instance.WriteXml(writer);
                    writer.WriteEndElement();
                }
                else
                {
                    writer.WriteNode(XmlReader.Create(new StringReader(item.ConfigurationString)), true);
                }
            }
        }

        private void SaveScriptSelectorProviders(XmlWriter writer)
        {
            foreach (var item in ScriptSelectorProviders)
            {
                if (item.Instance != null)
                {
                    writer.WriteStartElement("ScriptSelector");
                    writer.WriteAttributeString("Name", item.Name);
                    writer.WriteAttributeString("Type", GetProviderTypeName(item.Instance));
                    item.Instance.WriteXml(writer);
                    writer.WriteEndElement();
                }
                else
                {
                    writer.WriteNode(XmlReader.Create(new StringReader(item.ConfigurationString)), true);
                }
            }
        }

        /// <summary>
        /// Throws if AddOnTypeConverter is unset, which stops the save partway through. The temp
        /// file is still deleted and the target file is not replaced.
        /// </summary>
        private string GetProviderTypeName(object provider)
        {
            if (AddOnTypeConverter == null)
                throw new InvalidOperationException("AddOnTypeConverter is not set.");

            return AddOnTypeConverter.GetAddOnName(provider.GetType());
        }

        public void ShowStatus(string message)
        {
            // Requires SetHostForm to have been called first.
            _hostForm.ctrStatusLabel.Text = message;
        }
    }
}
