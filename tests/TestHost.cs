/*
 * Builds DataHawkHost instances for tests, each in its own new folder under the temp path named by
 * a GUID, so hosts never share configuration files. The assembly attribute turns off parallel test
 * execution for the whole test assembly. WithDatabase joins a SQLite file to the shared add-on
 * list as the data source "Demo". Find and FindAll search a WinForms control tree for controls of
 * a given type.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataHawk.Explorer;
using lanriZo.DataHawk.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataHawk.Tests
{
    /// <summary>
    /// A DataHawkHost as Program.Main builds it, with its two configuration files in a temporary
    /// folder.
    /// </summary>
    internal static class TestHost
    {
        /// <summary>
        /// WithDatabase's DataProvider="Sql" refers to the Name of the SQL provider registered
        /// here.
        /// </summary>
        internal const string AddOns =
            "<AddOns>" +
            "<ScriptSelector Name=\"File\" Type=\"FileSelectorProvider\" />" +
            "<DataProvider Name=\"Sql\" Type=\"SqlProvider\" Factory=\"Mono.Data.Sqlite\" />" +
            "<DataProvider Name=\"Text\" Type=\"TextProvider\" />" +
            "<DataView Name=\"Grid\" Type=\"GridViewProvider\" />" +
            "<DataView Name=\"Text\" Type=\"TextViewProvider\" />" +
            "</AddOns>";

        /// <summary>
        /// When master is null, no master.config is written and LoadConfiguration runs with only
        /// the add-on file.
        /// </summary>
        internal static DataHawkHost Create(string addOns, string master)
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            var host = new DataHawkHost
                           {
                               AddOnConfigPath = Path.Combine(folder, "addon.config"),
                               MasterConfigFile = Path.Combine(folder, "master.config"),
                               AddOnTypeConverter = new ReleaseAddOnTypeNameConverter(),
                               MessageLogger = new TextBoxWriter(new TextBox()),
                           };
            // Both files must be on disk before LoadConfiguration reads them from the paths set on
            // the host.
            File.WriteAllText(host.AddOnConfigPath, addOns);
            if (master != null)
                File.WriteAllText(host.MasterConfigFile, master);
            host.LoadConfiguration();
            return host;
        }

        /// <summary>
        /// A host whose data source "Demo" is a SQLite file made by the statements.
        /// </summary>
        internal static DataHawkHost WithDatabase(params string[] statements)
        {
            var file = DataProviderTests.CreateDatabase(statements);
            // The path returned by CreateDatabase is placed directly after "Data Source=" in the
            // connection string.
            return Create(AddOns, "<GlobalConfig><DataSources><DataSource Name=\"Demo\" DataProvider=\"Sql\" ConnectionString=\"Data Source=" + file + "\" /></DataSources></GlobalConfig>");
        }

        internal static T Find<T>(Control root) where T : Control
        {
            return FindAll<T>(root).FirstOrDefault();
        }

        /// <summary>
        /// Walks the tree depth first and yields a match before its own descendants, so Find
        /// returns the first match in that order; root itself is never tested, and the search also
        /// goes inside matched controls.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<T> FindAll<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (var found in FindAll<T>(child))
                    yield return found;
            }
        }
    }
}
