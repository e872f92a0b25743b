/*
 * Supplies IDataProvider as the base interface of an add-on manager; DataProvidersTreeNode hands
 * this manager to its AddOnSetup control.
 */
using System;
using System.Windows.Forms;
using DataHawk.Explorer;
using DataHawk.Explorer.AppSettings;
using DataHawk.Explorer.AppSettings.Controls;
using lanriZo.DataHawk.API.Data;

namespace DataHawk.Explorer.AppSettings
{
    public class DataProviderManager : IAddOnManager
    {
        public Type BaseInterface
        {
            get { return typeof(IDataProvider); }
        }
    }
}
