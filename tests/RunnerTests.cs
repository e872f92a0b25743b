/*
 * Tests the script runner's parameter handling without a host. Parameters are built from a
 * script's elements and shown to a PropertyGrid through ParametersDescriptor. Table-view
 * parameters take their values from a view's current row. Two internal helpers, also used by
 * HostTests, add a user-input parameter of a given input type and add fixed drop-down items with a
 * key and display text.
 */
using System.ComponentModel;
using System.Data;
using System.Linq;
using lanriZo.DataHawk.AddIns.View;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.ScriptEngine;
using lanriZo.DataHawk.Core.ScriptEngine;
using lanriZo.DataHawk.ScriptRunner;
using Xunit;

namespace DataHawk.Tests
{
    public class RunnerTests
    {
        internal static ParameterElement UserInput(DataHawkScript script, string name, UserInputElement.InputTypeEnum type)
        {
            // The cast in the next line assumes a new parameter's Configuration is a
            // UserInputElement.
            var parameter = new ParameterElement(null) { Name = name };
            ((UserInputElement)parameter.Configuration).InputType = type;
            script.Parameters.Add(parameter);
            return parameter;
        }

        internal static void AddSingleItem(ParameterElement parameter, string key, string text)
        {
            // The inner cast holds for a parameter whose input type is DropdownList, as in every
            // call in these tests.
            var items = (DropDownInputElement)((UserInputElement)parameter.Configuration).Configuration;
            var item = new DropDownItemElement(null);
            var single = (DropDownSingleItemElement)item.Configuration;
            single.Key = key;
            single.Text = text;
            items.Items.Add(item);
        }

        [Fact]
        public void ParameterGridShowsBuiltParametersAndStoresKeys()
        {
            var script = new DataHawkScript(null);
            UserInput(script, "Id", UserInputElement.InputTypeEnum.FreeText).DisplayName = "Order id";
            UserInput(script, "Flag", UserInputElement.InputTypeEnum.Boolean);
            var color = UserInput(script, "Color", UserInputElement.InputTypeEnum.DropdownList);
            AddSingleItem(color, "R", "Red");
            AddSingleItem(color, "G", null);
            var builder = new ParameterBuilder(script, null);
            builder.BuildParameters();

            // Only parameters implementing IPropertyPageParameter are shown; all three built here
            // do.
            var grid = new ParametersDescriptor(builder.Parameters.OfType<IPropertyPageParameter>().ToList());
            var properties = TypeDescriptor.GetProperties(grid);

            // Property names are the parameter Names in script order, and each DisplayName is
            // taken from the parameter's DisplayName.
            Assert.Equal(new[] { "Id", "Flag", "Color" }, properties.Cast<PropertyDescriptor>().Select(p => p.Name));
            Assert.All(properties.Cast<PropertyDescriptor>(), p => Assert.True(p.IsBrowsable));
            var id = properties["Id"];
            Assert.Equal("Order id", id.DisplayName);
            id.SetValue(grid, "42");
            Assert.Equal("42", builder.Parameters[0].Value);

            var flag = properties["Flag"];
            Assert.Equal(new[] { "Yes", "No" }, flag.Converter.GetStandardValues().Cast<string>());
            // Choosing "No" stores "0" in the parameter while the grid keeps showing "No".
            flag.SetValue(grid, "No");
            Assert.Equal("0", builder.Parameters[1].Value);
            Assert.Equal("No", flag.GetValue(grid));

            var colors = properties["Color"];
            Assert.True(colors.Converter.GetStandardValuesExclusive());
            // The item with null text is listed by its key "G". The exclusive list allows no free
            // entry.
            Assert.Equal(new[] { "Red", "G" }, colors.Converter.GetStandardValues().Cast<string>());
            colors.SetValue(grid, "Red");
            Assert.Equal("R", builder.Parameters[2].Value);
            // Text that matches no item throws ArgumentException and leaves the stored key at "R".
            Assert.Throws<System.ArgumentException>(() => colors.SetValue(grid, "Blue"));
            Assert.Equal("R", builder.Parameters[2].Value);
        }

        [Fact]
        public void ViewContextsFeedTableViewParameters()
        {
            var script = new DataHawkScript(null);
            foreach (var tableName in new[] { "Orders", "Notes" })
            {
                // Each parameter holds "none" until a view supplies a row for its table.
                var parameter = new ParameterElement(null) { Name = tableName, Source = SourceEnum.TableView, DefaultValue = "none" };
                ((TableViewParameterElement)parameter.Configuration).TableName = tableName;
                ((TableViewParameterElement)parameter.Configuration).DataKey = "customer";
                script.Parameters.Add(parameter);
            }
            var engine = ScriptEngine.CreateScriptEngine(null, script);
            engine.BuildParameters();
            Assert.Equal("none", engine.Parameters.First().Value);

            var provider = new GridViewProvider();
            var view = provider.CreateView(engine, provider.CreateElement());
            // The context is attached before LoadData. The test expects one ContextUpdated, with
            // the first row (id 1, alice) as current and its values as strings.
            view.Context = engine.DataViewContext.GetContext("Orders");
            var updates = 0;
            view.ContextUpdated += (sender, e) => updates++;
            var table = new DataTable();
            table.Columns.Add("id", typeof(int));
            table.Columns.Add("customer");
            table.Rows.Add(1, "alice");
            table.Rows.Add(2, "bob");
            view.LoadData(table);

            Assert.Equal(1, updates);
            Assert.Equal("1", view.Context.Data["id"]);
            // The first parameter is the one reading table Orders, so it takes "alice" from the
            // customer column.
            Assert.Equal("alice", engine.Parameters.First().Value);

            // A text view has no current row, so the default value stands.
            var textProvider = new TextViewProvider();
            var textView = textProvider.CreateView(engine, textProvider.CreateElement());
            textView.Context = engine.DataViewContext.GetContext("Notes");
            textView.LoadData(table);
            Assert.Equal("none", engine.Parameters.Last().Value);
        }
    }
}
