/*
 * Defines a list view row for an add-on type, showing the type name and its assembly's manifest
 * module name as a second column. It also defines AddOnSearch, a named base for searches that
 * yield such rows for InterfaceType.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DataHawk.Explorer.AppSettings.Controls
{
    public class AddOnListViewItem : ListViewItem
    {
        public Type AddOnType { get; private set; }

        public AddOnListViewItem(Type type)
        {
            AddOnType = type;
            Text = type.Name;
            SubItems.Add(type.Assembly.ManifestModule.Name);
        }
    }

    public abstract class AddOnSearch
    {
        private string _searchName;

        public Type InterfaceType { get; set; }

        public abstract IEnumerable<AddOnListViewItem> GetAddOns();

        public AddOnSearch(string name)
        {
            _searchName = name;
        }

        /// <summary>
        /// Returns the name given to the constructor, so controls listing searches display it.
        /// </summary>
        public override string ToString()
        {
            return _searchName;
        }
    }
}
