/*
 * Checks that a DataHawkScript written to XML and read back into a new instance keeps its
 * configuration, its parameters of each source kind, its queries and its layout panels. The test
 * builds one script that covers a free-text parameter, a dropdown parameter with a fixed item and
 * a query item, a table-view parameter, a full query and a query that only holds a Ref. RoundTrip
 * serializes that script to a string and loads it into a fresh script. The assertions then read
 * every value from the loaded copy only, so each one shows what ReadXml restored.
 */
using System.IO;
using System.Linq;
using System.Xml;
using lanriZo.DataHawk.API.Model;
using Xunit;

namespace DataHawk.Tests
{
    public class ScriptModelTests
    {
        /// <summary>
        /// Writes the script into an in-memory string, then reads that string into a new
        /// DataHawkScript built with the given host, so the result shares no object with the input.
        /// </summary>
        internal static DataHawkScript RoundTrip(DataHawkScript script, lanriZo.DataHawk.API.IDataHawkHost host)
        {
            var text = new StringWriter();
            // Disposing the writer at the end of this using flushes its buffered output into the
            // StringWriter, which must happen before text.ToString() is read below.
            using (var writer = XmlWriter.Create(text))
                script.WriteXml(writer);
            var loaded = new DataHawkScript(host);
            using (var reader = XmlReader.Create(new StringReader(text.ToString())))
                loaded.ReadXml(reader);
            return loaded;
        }

        [Fact]
        public void ScriptKeepsConfigurationParametersAndQueriesThroughXml()
        {
            var script = new DataHawkScript(null);
            script.Configuration.Title = "Orders";
            script.Configuration.StartInExecuteMode = true;
            // The {@Id} placeholder in Format is checked later to come back character for
            // character.
            script.Configuration.AutoRunQuery = new AutoRunQueryElement(null)
                                                    {
                                                        DataSource = "db",
                                                        Statement = new StatementElement(null) { Format = "SELECT * FROM t WHERE id = {@Id}" },
                                                        DataSet = new DataSetElement(null),
                                                    };

            // No InputType is set here, and the assertion on the loaded copy expects FreeText, so
            // the test relies on FreeText being what a new parameter keeps.
            var free = new ParameterElement(null) { Name = "Id", DisplayName = "Order id", DefaultValue = "7" };
            script.Parameters.Add(free);

            var dropDown = new ParameterElement(null) { Name = "Color" };
            // The cast on the next line but one relies on input.Configuration being a
            // DropDownInputElement once InputType is DropdownList.
            var input = (UserInputElement)dropDown.Configuration;
            input.InputType = UserInputElement.InputTypeEnum.DropdownList;
            var items = (DropDownInputElement)input.Configuration;
            items.AllowFreeText = true;
            var single = new DropDownItemElement(null);
            ((DropDownSingleItemElement)single.Configuration).Key = "R";
            ((DropDownSingleItemElement)single.Configuration).Text = "Red";
            items.Items.Add(single);
            // ItemType is set in the initializer so that the following cast to
            // DropDownItemQueryElement holds; Query and its Statement are used without being
            // created here.
            var fromQuery = new DropDownItemElement(null) { ItemType = DropDownItemType.Query };
            var queryItem = (DropDownItemQueryElement)fromQuery.Configuration;
            queryItem.KeyColumnName = "k";
            queryItem.TextColumnName = "v";
            queryItem.Query.DataSource = "db";
            queryItem.Query.Statement.Format = "SELECT k, v FROM colors";
            items.Items.Add(fromQuery);
            script.Parameters.Add(dropDown);

            var tableView = new ParameterElement(null) { Name = "Row", Source = SourceEnum.TableView };
            ((TableViewParameterElement)tableView.Configuration).TableName = "Orders";
            ((TableViewParameterElement)tableView.Configuration).DataKey = "id";
            script.Parameters.Add(tableView);

            // The < in Format has to be escaped in the XML, and the assertion on the loaded copy
            // checks that it is unescaped on reading.
            script.Queries.Add(new QueryElement(null)
                                   {
                                       Name = "All",
                                       DisplayName = "All orders",
                                       DataSource = "db",
                                       MasterQuery = true,
                                       Statement = new StatementElement(null) { Format = "SELECT 1 < 2" },
                                       DataSet = new DataSetElement(null),
                                   });
            // A query with only Ref is expected to load with MasterQuery false and a null
            // Statement.
            script.Queries.Add(new QueryElement(null) { Name = "Again", Ref = "All" });
            script.LayoutPanels.Add(new LayoutPanelElement(null));

            var loaded = RoundTrip(script, null);

            Assert.Equal("Orders", loaded.Configuration.Title);
            Assert.True(loaded.Configuration.StartInExecuteMode);
            Assert.Equal("db", loaded.Configuration.AutoRunQuery.DataSource);
            Assert.Equal("SELECT * FROM t WHERE id = {@Id}", loaded.Configuration.AutoRunQuery.Statement.Format);

            // Parameters must come back in the order they were added, and the name indexer must
            // find each one.
            Assert.Equal(new[] { "Id", "Color", "Row" }, loaded.Parameters.Select(p => p.Name));
            Assert.Equal("Order id", loaded.Parameters["Id"].DisplayName);
            Assert.Equal("7", loaded.Parameters["Id"].DefaultValue);
            Assert.Equal(UserInputElement.InputTypeEnum.FreeText, ((UserInputElement)loaded.Parameters["Id"].Configuration).InputType);

            // Items[0] and Items[1] are the fixed item and the query item, in the order they were
            // added.
            var loadedItems = (DropDownInputElement)((UserInputElement)loaded.Parameters["Color"].Configuration).Configuration;
            Assert.True(loadedItems.AllowFreeText);
            Assert.Equal("Red", ((DropDownSingleItemElement)loadedItems.Items[0].Configuration).Text);
            var loadedQueryItem = (DropDownItemQueryElement)loadedItems.Items[1].Configuration;
            Assert.Equal("k", loadedQueryItem.KeyColumnName);
            Assert.Equal("v", loadedQueryItem.TextColumnName);
            Assert.Equal("SELECT k, v FROM colors", loadedQueryItem.Query.Statement.Format);

            var loadedTableView = (TableViewParameterElement)loaded.Parameters["Row"].Configuration;
            Assert.Equal(SourceEnum.TableView, loaded.Parameters["Row"].Source);
            Assert.Equal("Orders", loadedTableView.TableName);
            Assert.Equal("id", loadedTableView.DataKey);

            var all = loaded.Queries["All"];
            Assert.Equal("All orders", all.DisplayName);
            Assert.Equal("db", all.DataSource);
            Assert.True(all.MasterQuery);
            Assert.Equal("SELECT 1 < 2", all.Statement.Format);
            Assert.False(loaded.Queries["Again"].MasterQuery);
            Assert.Equal("All", loaded.Queries["Again"].Ref);
            Assert.Null(loaded.Queries["Again"].Statement);
            Assert.Single(loaded.LayoutPanels);
        }
    }
}
