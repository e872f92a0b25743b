/*
 * Shows the add-ons that ApplicationAddOnSearch finds for the manager's BaseInterface and passes
 * the chosen type to whoever handles AddOnSelected. Activating a row and pressing Add take the
 * same path, through AddSelected.
 */
using System;
using System.Windows.Forms;

namespace DataHawk.Explorer.AppSettings.Controls
{
    /// <summary>
    /// Lists the add-on types of the application folder that implement the manager's interface;
    /// Add raises AddOnSelected with the picked type.
    /// </summary>
    public class AddOnSetup : UserControl
    {
        private readonly ListView _list;

        public AddOnSetup(IAddOnManager manager)
        {
            // MultiSelect is off, so AddSelected only ever has one selected item to read.
            _list = new ListView { Dock = DockStyle.Fill, View = System.Windows.Forms.View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            _list.Columns.Add("Add-on", 200);
            _list.Columns.Add("Assembly", 250);
            var search = new ApplicationAddOnSearch { InterfaceType = manager.BaseInterface };
            foreach (var item in search.GetAddOns())
            {
                _list.Items.Add(item);
            }
            _list.ItemActivate += (sender, e) => AddSelected();
            var add = new Button { Text = "Add", Dock = DockStyle.Bottom };
            add.Click += (sender, e) => AddSelected();
            Controls.Add(_list);
            Controls.Add(add);
        }

        public event AddOnActionEventHandler AddOnSelected;

        private void AddSelected()
        {
            // With no selection or no handler attached, nothing is raised.
            if (_list.SelectedItems.Count == 0 || AddOnSelected == null)
                return;
            // The cast relies on GetAddOns yielding AddOnListViewItem rows.
            var item = (AddOnListViewItem)_list.SelectedItems[0];
            AddOnSelected(this, new AddOnActionEventArgs { AddOnType = item.AddOnType, ActionType = AddOnActionTypeEnum.Selected });
        }
    }
}
