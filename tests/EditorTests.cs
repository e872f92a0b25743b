/*
 * Drives the script editor's tree view against an empty script through context menus and property
 * grids, checking that the tree and the script model stay in step. The tree has three root nodes.
 * Menu clicks add a parameter, a query and a table. Changing a page in a TypedPropertyGrid
 * switches a parameter's input type or source, and Remove takes a query out of both the model and
 * the tree. The last checks read the query list that the property grids offer.
 */
using System.Linq;
using System.Windows.Forms;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.Core;
using lanriZo.DataHawk.ScriptEditor;
using lanriZo.DataHawk.ScriptEditor.PropertyEditors;
using Xunit;

namespace DataHawk.Tests
{
    public class EditorTests
    {
        /// <summary>
        /// Single throws if the menu label is missing or appears twice, so a renamed menu item
        /// fails the test here.
        /// </summary>
        private static void Click(TreeNode node, string menuItem)
        {
            node.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == menuItem).PerformClick();
        }

        [Fact]
        public void EditorAddsSwitchesAndRemovesScriptParts()
        {
            var host = TestHost.Create(TestHost.AddOns, null);
            var script = new DataHawkScript(host);
            var editor = new Editor();
            editor.SetContext(new ScriptContext { Host = host, Script = script });
            var tree = TestHost.Find<TreeView>(editor);
            Assert.Equal(new[] { "Configuration", "Parameters", "Queries" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));

            // The roots are asserted in the order Configuration, Parameters, Queries, so index 1
            // is Parameters and index 2 is Queries.
            var parameters = tree.Nodes[1];
            Click(parameters, "Add Parameter");
            Assert.Equal("Parameter1", script.Parameters.Single().Name);
            var parameterNode = (EditorNode)parameters.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Parameter1", parameterNode.Text);
            Assert.Equal("User Input", parameterNode.Nodes[0].Text);

            // A drop-down list takes items; free text, picked after it, takes none.
            var input = ((EditorNode)parameterNode.Nodes[0]).Editor;
            // The test expects AddChildBehavior to be set only while the selected page is one that
            // takes child items.
            var inputPages = ((TypedPropertyGrid)input.GetControl()).cboPages;
            inputPages.SelectedIndex = 2;
            Assert.NotNull(input.AddChildBehavior);
            inputPages.SelectedIndex = 0;
            Assert.Null(input.AddChildBehavior);
            Assert.Null(input.ElementEditorsProvider);

            var pages = ((TypedPropertyGrid)parameterNode.Editor.GetControl()).cboPages;
            // Page index 1 is expected to set the parameter's source to TableView. It also
            // replaces its Configuration with a TableViewParameterElement and relabels its child
            // node "Table View".
            pages.SelectedIndex = 1;
            Assert.Equal(SourceEnum.TableView, script.Parameters[0].Source);
            Assert.IsType<TableViewParameterElement>(script.Parameters[0].Configuration);
            Assert.Equal("Table View", parameterNode.Nodes.Cast<TreeNode>().Single().Text);

            var queries = tree.Nodes[2];
            Click(queries, "Add Query");
            var query = script.Queries.Single();
            var queryNode = queries.Nodes.Cast<TreeNode>().Single();
            // A new query has Statement and DataSet child nodes. Add Table sits on the DataSet
            // node, and the first table gets the name Table1.
            Assert.Equal(new[] { "Statement", "DataSet" }, queryNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Click(queryNode.Nodes[1], "Add Table");
            Assert.Equal("Table1", query.DataSet.DataTables.Single().Name);

            Click(queryNode, "Remove");
            Assert.Empty(script.Queries);
            Assert.Empty(queries.Nodes);

            // A query with no name yet is listed first where queries are picked.
            script.Queries.Add(new QueryElement(host));
            // The list is "<None>", then each query's Name in order, with null for the unnamed
            // one. The Configuration node's grid also appends "<Custom>".
            script.Queries.Add(new QueryElement(host) { Name = "Other" });
            Assert.Equal(new[] { "<None>", null, "Other" }, QueryList((EditorNode)queryNode));
            Assert.Equal(new[] { "<None>", null, "Other", "<Custom>" }, QueryList((EditorNode)tree.Nodes[0]));
        }

        /// <summary>
        /// The cast throws unless the grid's SelectedObject implements IQueryListProvider.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<string> QueryList(EditorNode node)
        {
            return ((IQueryListProvider)((PropertyGrid)node.Editor.GetControl()).SelectedObject).GetQueryList();
        }
    }
}
