/*
 * Tests host-level behaviour: the global configuration surviving save and load, a script surviving
 * the file adapter, a saved script running in a form with parameters feeding queries, and the
 * Explorer main window's menus. TestHost builds hosts from add-on and master configuration
 * strings. Saving writes the files at AddOnConfigPath and MasterConfigFile, and the tests build a
 * second host from those files to prove what survives. FailOnErrorLogger turns error messages into
 * exceptions, so a test fails where the error is raised.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataHawk.Explorer;
using lanriZo.DataHawk.AddIns.Data;
using lanriZo.DataHawk.AddIns.FileSelector;
using lanriZo.DataHawk.AddIns.View;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Core;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.Core;
using lanriZo.DataHawk.Core.Parameters;
using Xunit;

namespace DataHawk.Tests
{
    public class HostTests
    {
        [Fact]
        public void ConfigurationSurvivesSaveAndLoad()
        {
            var script = Path.GetTempFileName();
            // The master configuration names three sources: Demo on Sql, Notes on Text and set as
            // the default, and Old on a provider named Gone that no add-on supplies.
            var host = TestHost.Create(TestHost.AddOns,
                "<GlobalConfig>" +
                // A recent item whose type no longer resolves is left out.
                "<MostRecentItems><Item Type=\"Gone.Adapter, Gone\" FileName=\"x\" /><Item Type=\"" + typeof(FileScriptAdapter).AssemblyQualifiedName + "\" FileName=\"" + script + "\" /></MostRecentItems>" +
                "<DataSources Default=\"Notes\">" +
                "<DataSource Name=\"Demo\" DataProvider=\"Sql\" ConnectionString=\"Data Source=/tmp/x.db\" />" +
                "<DataSource Name=\"Notes\" DataProvider=\"Text\" FileName=\"/tmp/notes.txt\" />" +
                "<DataSource Name=\"Old\" DataProvider=\"Gone\" Server=\"far\" />" +
                "</DataSources></GlobalConfig>");
            host.SaveConfiguration();

            // This host is built only from the saved files, so everything asserted below had to
            // pass through SaveConfiguration.
            var loaded = TestHost.Create(File.ReadAllText(host.AddOnConfigPath), File.ReadAllText(host.MasterConfigFile));

            Assert.Equal("File", loaded.ScriptSelectorProviders.Single().Name);
            Assert.IsType<FileSelectorProvider>(loaded.ScriptSelectorProviders[0].Instance);
            // Provider lists keep configuration order and can also be indexed by name.
            Assert.Equal(new[] { "Sql", "Text" }, loaded.DataSourceProviders.Select(p => p.Name));
            Assert.Equal("Mono.Data.Sqlite", ((SqlProvider)loaded.DataSourceProviders["Sql"].Instance).Factory);
            Assert.Equal(new[] { "Grid", "Text" }, loaded.DataViewProviders.Select(p => p.Name));
            Assert.IsType<TextViewProvider>(loaded.DataViewProviders["Text"].Instance);

            Assert.Equal("Notes", loaded.DefaultDataSourceName);
            Assert.Equal("Data Source=/tmp/x.db", ((SqlDataSourceProperties)loaded.DataSources["Demo"].DataSource.Properties).ConnectionString);
            // A null name resolves to the default source, Notes.
            Assert.Equal("/tmp/notes.txt", ((TextDataSourceProperties)loaded.GetDataSource(null).DataSource.Properties).FileName);
            var old = loaded.DataSources["Old"];
            // The test expects a source whose provider cannot be resolved to be kept, with a null
            // DataSource and its raw configuration text still holding the Server attribute.
            Assert.Null(old.DataSource);
            Assert.Contains("Server=\"far\"", old.ConfigurationString);
            // Only the recent item whose type resolves is left, and its ToString gives the
            // script's file name.
            Assert.Equal(script, loaded.MostRecentItems.Single().ToString());
        }

        [Fact]
        public void ScriptWithDataTablesSurvivesFileAdapter()
        {
            var host = TestHost.Create(TestHost.AddOns, null);
            var script = new DataHawkScript(host);
            script.Parameters.Add(new ParameterElement(host) { Name = "Customer" });
            // The two tables below use different views, so the test can check that each table's
            // view name and element type come back.
            var query = new QueryElement(host) { Name = "Orders", MasterQuery = true, Statement = new StatementElement(host) { Format = "SELECT 1" }, DataSet = new DataSetElement(host) };
            query.DataSet.DataTables.Add(new DataTableElement(host) { Name = "Grid1", DataView = "Grid", DataViewElement = new GridViewElement(host) { FormatString = "N2" } });
            query.DataSet.DataTables.Add(new DataTableElement(host) { Name = "Text1", DataView = "Text", DataViewElement = new TextViewElement(host) });
            script.Queries.Add(query);
            var file = Path.GetTempFileName();
            new FileScriptAdapter(file).SaveScript(script);

            var loaded = new DataHawkScript(host);
            // Loading into a new script on the same host needs the host's view providers to
            // recreate GridViewElement and TextViewElement.
            new FileScriptAdapter(file).LoadScript(loaded);

            Assert.Equal("Customer", loaded.Parameters.Single().Name);
            var tables = loaded.Queries["Orders"].DataSet.DataTables;
            Assert.True(loaded.Queries["Orders"].MasterQuery);
            Assert.Equal(new[] { "Grid1", "Text1" }, tables.Select(t => t.Name));
            Assert.Equal("N2", ((GridViewElement)tables[0].DataViewElement).FormatString);
            Assert.Equal("Text", tables[1].DataView);
            Assert.IsType<TextViewElement>(tables[1].DataViewElement);
        }

        /// <summary>
        /// The view element comes from that view provider's CreateElement, so view must name a
        /// registered view provider.
        /// </summary>
        private static DataSetElement TableIn(IDataHawkHost host, string name, string view)
        {
            var dataSet = new DataSetElement(host);
            dataSet.DataTables.Add(new DataTableElement(host) { Name = name, DataView = view, DataViewElement = host.DataViewProviders[view].Instance.CreateElement() });
            return dataSet;
        }

        [Fact]
        public void LoadedScriptRunsQueriesIntoViewsWithParameters()
        {
            // The queries below use the data source Demo on this database. The third customer is
            // the SQL literal 'o''neil', which holds a quote.
            var host = TestHost.WithDatabase("CREATE TABLE orders (id INTEGER, customer TEXT, total REAL)",
                                             "INSERT INTO orders VALUES (1, 'alice', 10.5)",
                                             "INSERT INTO orders VALUES (2, 'bob', 20.25)",
                                             "INSERT INTO orders VALUES (3, 'o''neil', 7)",
                                             "CREATE TABLE customers (k TEXT, name TEXT)",
                                             "INSERT INTO customers VALUES ('alice', 'Alice A.')",
                                             "INSERT INTO customers VALUES ('bob', 'Bob B.')");
            // Any error message now throws and fails the test.
            host.MessageLogger = new FailOnErrorLogger();
            var script = new DataHawkScript(host);
            // StartInExecuteMode and the auto-run query make the form run the orders query when
            // shown, so the grid holds all 3 rows right after Show.
            script.Configuration.StartInExecuteMode = true;
            script.Configuration.AutoRunQuery = new AutoRunQueryElement(host)
                                                    {
                                                        DataSource = "Demo",
                                                        Statement = new StatementElement(host) { Format = "SELECT id, customer FROM orders ORDER BY id" },
                                                        DataSet = TableIn(host, "Orders", "Grid"),
                                                    };
            // The drop-down items come from a customers query, keyed by column k with text from
            // column name, which gives bob -> "Bob B.".
            var customer = new ParameterElement(host) { Name = "Customer" };
            ((UserInputElement)customer.Configuration).InputType = UserInputElement.InputTypeEnum.DropdownList;
            var item = new DropDownItemElement(host) { ItemType = DropDownItemType.Query };
            var fromQuery = (DropDownItemQueryElement)item.Configuration;
            fromQuery.KeyColumnName = "k";
            fromQuery.TextColumnName = "name";
            fromQuery.Query.DataSource = "Demo";
            fromQuery.Query.Statement.Format = "SELECT k, name FROM customers ORDER BY k";
            ((DropDownInputElement)((UserInputElement)customer.Configuration).Configuration).Items.Add(item);
            script.Parameters.Add(customer);
            // Picked takes its value from the customer column of the current row in the view of
            // the table named Orders.
            var picked = new ParameterElement(host) { Name = "Picked", Source = SourceEnum.TableView };
            ((TableViewParameterElement)picked.Configuration).TableName = "Orders";
            ((TableViewParameterElement)picked.Configuration).DataKey = "customer";
            script.Parameters.Add(picked);
            // The statement quotes {@Picked} itself. The log check at the end expects the picked
            // value to appear written into that text.
            script.Queries.Add(new QueryElement(host)
                                   {
                                       Name = "Total",
                                       MasterQuery = true,
                                       DataSource = "Demo",
                                       Statement = new StatementElement(host) { Format = "SELECT total FROM orders WHERE customer = '{@Picked}'" },
                                       DataSet = TableIn(host, "Totals", "Text"),
                                   });
            var file = Path.GetTempFileName();
            new FileScriptAdapter(file).SaveScript(script);
            var log = Path.Combine(Environment.CurrentDirectory, "query.log");
            // The final assertion reads query.log from the current directory and expects the
            // statement text there with the value filled in.
            host.QueryLogger = new QueryLogger();

            var manager = new ScriptManager(new FileScriptAdapter(file), host);
            using (var form = new DataHawkForm(manager))
            {
                form.Show();
                var grid = TestHost.Find<DataGridView>(manager.Control);
                Assert.Equal(3, ((DataTable)grid.DataSource).Rows.Count);
                var dropDown = (DropDownUserInputParameter)manager.Context.ScriptEngine.Parameters.First();
                Assert.Equal("Bob B.", dropDown.DropDownValues["bob"]);

                // Row 1 is order 2, customer bob; moving the current cell there is expected to set
                // Picked to "bob".
                grid.CurrentCell = grid.Rows[1].Cells[0];
                Assert.Equal("bob", manager.Context.ScriptEngine.Parameters.Last().Value);
                // The master query's Totals table goes to a text view, which shows the column
                // name, then the value, each line ending in CRLF: "total", "20.25".
                manager.Execute(manager.GetMasterQueries().Single().Element);

                var text = TestHost.Find<TextBox>(TestHost.Find<lanriZo.DataHawk.ScriptRunner.FixedControlLayout>(manager.Control));
                Assert.Equal("total\r\n20.25\r\n", text.Text);

                // The picked value is passed to the database as a parameter, not written into the SQL.
                manager.Execute(manager.Context.ScriptEngine.GetAutoRunQuery());
                // Running the auto-run query again rebuilds the grid, so the control is looked up
                // afresh.
                grid = TestHost.Find<DataGridView>(manager.Control);
                // Row 2 is order 3 for o'neil. Its total 7 shows that the quote in the value does
                // not break the quoted '{@Picked}'.
                grid.CurrentCell = grid.Rows[2].Cells[0];
                manager.Execute(manager.GetMasterQueries().Single().Element);
                text = TestHost.Find<TextBox>(TestHost.Find<lanriZo.DataHawk.ScriptRunner.FixedControlLayout>(manager.Control));
                Assert.Equal("total\r\n7\r\n", text.Text);

                var unknown = new QueryElement(host) { DataSource = "nosuch", Statement = new StatementElement(host) { Format = "SELECT 1" } };
                // A query naming an unknown data source is expected to throw with this exact
                // message.
                var error = Assert.Throws<InvalidOperationException>(() => manager.Context.ScriptEngine.GetQueryManager(unknown).Execute());
                Assert.Equal("DataSource could not be resolved.", error.Message);
            }
            host.QueryLogger.Dispose();
            Assert.Contains("SELECT total FROM orders WHERE customer = 'bob'", File.ReadAllText(log));
        }

        [Fact]
        public void MainWindowTakesScriptTitleListsQueriesAsWrittenAndReportsRunViewErrors()
        {
            // The form is created with no arguments, so the host is handed over through
            // Program.DataHawk.
            var host = TestHost.Create(TestHost.AddOns, null);
            Program.DataHawk = host;
            host.MessageLogger = new FailOnErrorLogger();
            var script = new DataHawkScript(host);
            script.Configuration.Title = "Sales";
            var level = RunnerTests.UserInput(script, "Level", UserInputElement.InputTypeEnum.DropdownList);
            // Two items share the key "a", which is what makes building the drop-down fail further
            // down.
            RunnerTests.AddSingleItem(level, "a", "A");
            RunnerTests.AddSingleItem(level, "a", "again");
            script.Queries.Add(new QueryElement(host) { Name = "Lines", DisplayName = "Lines of {@Level}", MasterQuery = true, Statement = new StatementElement(host) { Format = "SELECT 1" }, DataSet = new DataSetElement(host) });
            var file = Path.GetTempFileName();
            new FileScriptAdapter(file).SaveScript(script);
            // The recent-items entry is what the "&Recent" menu opens below.
            host.MostRecentItems.Add(new FileScriptAdapter(file));

            using (var form = new ExplorerMainForm())
            {
                form.Show();
                form.LoadDataHawk();
                // Collects the menu items one level under each top-level menu, where "&Recent",
                // "&Queries" and "Run &view" are looked up.
                var menus = form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).ToList();
                menus.Single(m => m.Text == "&Recent").DropDownItems[0].PerformClick();
                // The maximized script window's caption follows in brackets.
                Assert.StartsWith("Sales", form.Text);

                var queries = menus.Single(m => m.Text == "&Queries");
                ((ToolStripMenuItem)queries.OwnerItem).ShowDropDown();
                // The parent menu is opened before the Queries submenu, and its first item is read
                // after that. It shows the query's DisplayName as written, with {@Level} not
                // replaced.
                queries.ShowDropDown();
                Assert.Equal("Lines of {@Level}", queries.DropDownItems[0].Text);

                // Building the drop-down's items fails on the repeated key; the error is reported.
                var error = Assert.Throws<InvalidOperationException>(() => menus.Single(m => m.Text == "Run &view").PerformClick());
                // The repeated key raises a .NET duplicate-key error whose message contains "same
                // key". The logger turns that reported error into the InvalidOperationException
                // checked here.
                Assert.Contains("same key", error.Message);
            }
        }

        /// <summary>
        /// Fails the test where the Explorer would show an error in a message box.
        /// </summary>
        private class FailOnErrorLogger : IMessageLogger
        {
            /// <summary>
            /// There are no settings to expose, so the configuration is null.
            /// </summary>
            public object Configuration
            {
                get { return null; }
            }

            /// <summary>
            /// Only Error messages throw; warnings and other types are ignored.
            /// </summary>
            public void Publish(MessageTypeEnum messageType, string message)
            {
                if (messageType == MessageTypeEnum.Error)
                    throw new InvalidOperationException(message);
            }

            public void Publish(MessageTypeEnum messageType, string format, params object[] arg)
            {
                // Formats first and hands off to the other overload, so both overloads follow the
                // same rule.
                Publish(messageType, string.Format(format, arg));
            }
        }
    }
}
