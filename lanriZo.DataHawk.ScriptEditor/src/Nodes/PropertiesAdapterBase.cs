using System;
using System.ComponentModel;
using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.ScriptEditor.Nodes
{
    /// <summary>
    /// A grid object over a script object; PropertyChanged tells its node of a change it shows.
    /// </summary>
    public class PropertiesAdapterBase<TObject>
    {
        [Browsable(false)]
        public TObject Object { get; set; }

        public event EventHandler PropertyChanged;

        protected void OnPropertyChanged()
        {
            if (PropertyChanged != null)
                PropertyChanged(this, EventArgs.Empty);
        }
    }

    public class ParameterizedElementProperties<TObject> : PropertiesAdapterBase<TObject>
        where TObject : ParameterizedElement
    {
    }

    public class RemoveNodeEventArgs : EventArgs
    {
    }
}
