using System.Windows.Forms;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.API.Model;
namespace lanriZo.DataHawk.Core
{
    /// <summary>
    /// Base class for a IScriptElementEditor implementation that has no editing interface
    /// </summary>
    public class NoUIEditor : ScriptElementEditor<ScriptElement, Control>
    {
        /// <summary>
        /// The cast selects the (text, control) base constructor rather than (text, element); with
        /// no control, GetControl returns null.
        /// </summary>
        public NoUIEditor(ScriptContext context, string text)
            : base(text, (Control)null)
        {
            if (context == null) throw new System.ArgumentNullException("context");
            Context = context;
            Text = text;            
        }

        public ScriptContext Context { get; protected set; }
    }
}
