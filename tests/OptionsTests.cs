/*
 * Drives the OptionsDialog against the host in Program.DataHawk. The tests check that add-ons and
 * data sources change only on ApplyChanges and that the result survives a restart built from the
 * saved files. Helpers find the single tree node of a given type under the root nodes, add an
 * add-on by selecting its type in the node's list and pressing its button, and click context-menu
 * items by text. The cases are a first start with only a file selector, dropping edits that were
 * never applied, and rebinding a data source whose provider is gone.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataHawk.Explorer;
using DataHawk.Explorer.AppSettings;
using DataHawk.Explorer.AppSettings.TreeNodes;
using lanriZo.DataHawk.AddIns.Data;
using lanriZo.DataHawk.Core;
using Xunit;

namespace DataHawk.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// Searches only the children of root nodes; Single requires exactly one node of type T
        /// there.
        /// </summary>
        private static T Node<T>(OptionsDialog dialog) where T : TreeNode
        {
            var tree = TestHost.Find<TreeView>(dialog);
            return tree.Nodes.Cast<TreeNode>().SelectMany(root => root.Nodes.Cast<TreeNode>()).OfType<T>().Single();
        }

        /// <summary>
        /// Selecting the node first brings up its configuration control. The add-on is picked by
        /// type name in its ListView, and the first Button found in that control adds it.
        /// </summary>
        private static void AddAddOn(OptionsDialog dialog, UIConfigTreeNode node, string typeName)
        {
            TestHost.Find<TreeView>(dialog).SelectedNode = node;
            var list = TestHost.Find<ListView>(node.ConfigurationControl);
            list.Items.Cast<ListViewItem>().Single(i => i.Text == typeName).Selected = true;
            TestHost.Find<Button>(node.ConfigurationControl).PerformClick();
        }

        private static void ClickMenu(TreeNode node, string text)
        {
            node.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
        }

        [Fact]
        public void FirstStartAddsAddOnsAndDataSourceThatSurviveRestart()
        {
            // Configures only a file selector, with no data providers or views and no master
            // configuration.
            var host = TestHost.Create("<AddOns><ScriptSelector Name=\"File\" Type=\"FileSelectorProvider\" /></AddOns>", null);
            Program.DataHawk = host;
            // The add-on search passes over a native DLL in the folder.
            var native = Path.Combine(System.Environment.CurrentDirectory, "native.dll");
            // The dialog is built and disposed once while the native.dll bytes sit in the current
            // folder. The add-on search must pass over the file, and finally deletes it even if
            // construction throws.
            File.WriteAllBytes(native, new byte[] { 0x7f, 0x45, 0x4c, 0x46, 2, 1, 1, 0 });
            try
            {
                new OptionsDialog().Dispose();
            }
            finally
            {
                File.Delete(native);
            }
            using (var dialog = new OptionsDialog())
            {
                dialog.Show();
                var providers = Node<DataProvidersTreeNode>(dialog);
                AddAddOn(dialog, providers, "SqlProvider");
                AddAddOn(dialog, providers, "TextParserProvider");
                var views = Node<DataViewProvidersTreeNode>(dialog);
                AddAddOn(dialog, views, "GridViewProvider");
                AddAddOn(dialog, views, "TextViewProvider");
                // Removing an add-on added in this session cancels the add.
                ClickMenu(providers.Nodes.Cast<TreeNode>().Single(n => n.Text == "TextParserProvider"), "Remove");
                // Nothing has been applied yet, so the host still has no data providers.
                Assert.Empty(host.DataSourceProviders);
                Assert.True(dialog.ApplyChanges());
            }
            // After applying, only SqlProvider is left, because the TextParserProvider add was
            // cancelled. Names here are type names, not the short names used in TestHost.AddOns.
            Assert.Equal(new[] { "SqlProvider" }, host.DataSourceProviders.Select(p => p.Name));

            using (var dialog = new OptionsDialog())
            {
                var sources = Node<DataSourcesTreeNode>(dialog);
                // The first item of the data sources menu is a create submenu with one entry per
                // data provider.
                var create = (ToolStripMenuItem)sources.ContextMenuStrip.Items[0];
                create.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "SqlProvider").PerformClick();
                var source = (DataSourceTreeNode)sources.Nodes[0];
                ((SqlDataSourceProperties)((PropertyPage)source.ConfigurationControl).Properties).ConnectionString = "Data Source=/tmp/first.db";
                // The label edit renames the new source to Demo.
                source.BeginLabelEdit();
                source.Text = "Demo";
                source.EndLabelEdit();
                // The new source reaches the host only on ApplyChanges.
                Assert.Empty(host.DataSources);
                Assert.True(dialog.ApplyChanges());
            }
            // Provider nodes do not allow renaming.
            Assert.False(new DataProviderTreeNode(host.DataSourceProviders[0]).IsAllowRename);

            var restarted = TestHost.Create(File.ReadAllText(host.AddOnConfigPath), File.ReadAllText(host.MasterConfigFile));
            Assert.Equal(new[] { "GridViewProvider", "TextViewProvider" }, restarted.DataViewProviders.Select(p => p.Name));
            // Demo is the only source and is asserted as the default picked for a null name.
            var demo = restarted.GetDataSource(null);
            Assert.Equal("Demo", demo.Name);
            Assert.Equal("SqlProvider", demo.ProviderName);
            Assert.Equal("Data Source=/tmp/first.db", ((SqlDataSourceProperties)demo.DataSource.Properties).ConnectionString);
        }

        [Fact]
        public void EditsOnAPageReachTheHostOnlyWhenApplied()
        {
            // The host comes with one data source, Demo.
            var host = TestHost.WithDatabase();
            Program.DataHawk = host;
            var properties = (SqlDataSourceProperties)host.DataSources["Demo"].DataSource.Properties;
            var connection = properties.ConnectionString;
            using (var dialog = new OptionsDialog())
            {
                var source = (DataSourceTreeNode)Node<DataSourcesTreeNode>(dialog).Nodes[0];
                ((SqlDataSourceProperties)((PropertyPage)source.ConfigurationControl).Properties).ConnectionString = "changed";
                // The dialog is disposed without ApplyChanges, so both the edit and the removal
                // are expected to be dropped, as the two checks after it confirm.
                ClickMenu(Node<DataSourcesTreeNode>(dialog).Nodes[0], "Remove");
            }
            Assert.Equal(connection, ((SqlDataSourceProperties)host.DataSources["Demo"].DataSource.Properties).ConnectionString);
            Assert.Single(host.DataSources);

            using (var dialog = new OptionsDialog())
            {
                var sources = Node<DataSourcesTreeNode>(dialog);
                ClickMenu(sources.Nodes[0], "Remove");
                // Removing a data source created in this session cancels the creation.
                ((ToolStripMenuItem)sources.ContextMenuStrip.Items[0]).DropDownItems[0].PerformClick();
                // Removes the source just created, cancelling its creation. Applying then commits
                // only the removal of Demo, leaving the host with no sources.
                ClickMenu(sources.Nodes[0], "Remove");
                Assert.True(dialog.ApplyChanges());
            }
            Assert.Empty(host.DataSources);
        }

        [Fact]
        public void DataSourceWhoseProviderIsGoneTakesThePickedProvider()
        {
            var host = TestHost.Create(TestHost.AddOns, "<GlobalConfig><DataSources><DataSource Name=\"Old\" DataProvider=\"Gone\" FileName=\"/tmp/notes.txt\" /></DataSources></GlobalConfig>");
            Program.DataHawk = host;
            using (var dialog = new OptionsDialog())
            {
                var source = (DataSourceTreeNode)Node<DataSourcesTreeNode>(dialog).Nodes[0];
                var properties = ((PropertyPage)source.ConfigurationControl).Properties;
                // ProviderName is reached through TypeDescriptor, as a PropertyGrid would. Its
                // standard values list only the installed providers, Sql and Text, not Gone.
                var provider = TypeDescriptor.GetProperties(properties)["ProviderName"];
                Assert.Equal(new[] { "Sql", "Text" }, provider.Converter.GetStandardValues().Cast<string>());
                // Picking Text is expected to keep the FileName from the old configuration, which
                // the check after the restart reads back.
                provider.SetValue(properties, "Text");
                source.BeginLabelEdit();
                source.Text = "Notes";
                source.EndLabelEdit();
                Assert.True(dialog.ApplyChanges());
            }

            var restarted = TestHost.Create(File.ReadAllText(host.AddOnConfigPath), File.ReadAllText(host.MasterConfigFile));
            var notes = restarted.DataSources.Single();
            Assert.Equal("Notes", notes.Name);
            Assert.Equal("Text", notes.ProviderName);
            Assert.Equal("/tmp/notes.txt", ((TextDataSourceProperties)notes.DataSource.Properties).FileName);
        }
    }
}
