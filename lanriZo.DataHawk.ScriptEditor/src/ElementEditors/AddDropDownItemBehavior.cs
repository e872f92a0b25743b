/*
 * Creates drop-down items for an item list through the AddChildBehavior base, labelled "Add Item";
 * each item is built with the host and carries a single-item configuration.
 */
using System.Collections.Generic;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.ScriptEditor.ElementBuilders;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class AddDropDownItemBehavior : AddChildBehavior<DropDownItemElement>
    {
        readonly IDataHawkHost _host;

        public AddDropDownItemBehavior(IDataHawkHost host, IList<DropDownItemElement> list, DropDownItemEditorBuilder editorBuilder)
            : base(list, editorBuilder, "Add Item")
        {
            ElementEditorBuilder = editorBuilder;
            _host = host;

        }

        protected override DropDownItemElement CreateElement()
        {
            // Configuration is set in the initializer, so a created item never comes back without
            // one; both objects share the same host.
            return new DropDownItemElement(_host) { Configuration = new DropDownSingleItemElement(_host) };
        }
    }
}
