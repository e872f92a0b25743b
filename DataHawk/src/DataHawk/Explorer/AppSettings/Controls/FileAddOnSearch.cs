using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DataHawk.Explorer.AppSettings.Controls
{
    public class FileAddOnSearch : AddOnSearch
    {
        private string _directory;

        public FileAddOnSearch(string name, string directory)
            : base(name)
        {
            _directory = directory;
        }

        /// <summary>
        /// Scans only the top level of the directory. Each assembly DLL is loaded into the current
        /// AppDomain, and every type implementing InterfaceType becomes one item.
        /// </summary>
        public override IEnumerable<AddOnListViewItem> GetAddOns()
        {
            List<AddOnListViewItem> items = new List<AddOnListViewItem>();

            var dirInf = new DirectoryInfo(_directory);
            var files = dirInf.GetFiles("*.dll");

            foreach (var f in files)
            {
                // A native DLL is passed over; of an assembly with unloadable types, the
                // loadable ones are searched.
                Type[] types;
                try
                {
                    types = Assembly.LoadFile(f.FullName).GetTypes();
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }

                // Matching uses exact Type identity, so the same interface loaded from another
                // file does not match. A null InterfaceType matches nothing.
                var implTypes = types.Where(t => t.GetInterfaces().Contains(InterfaceType)).ToArray();

                foreach (Type t in implTypes)
                {
                    items.Add(new AddOnListViewItem(t));
                }
            }

            return items;
        }
    }

    public class ApplicationAddOnSearch : FileAddOnSearch
    {
        /// <summary>
        /// Uses the process's current working directory, which need not be the executable's folder.
        /// </summary>
        public ApplicationAddOnSearch()
            : base("Application", Environment.CurrentDirectory)
        { }
    }
}
