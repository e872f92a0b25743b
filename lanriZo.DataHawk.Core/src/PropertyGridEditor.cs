/*
 * Script element editor whose control is a PropertyGrid created by the base class and docked to
 * fill its host. Subclasses pass any object to SetProperties to have the grid show and edit it. A
 * null context throws before Context is set.
 */
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Core;
using System.Windows.Forms;
using System;

namespace lanriZo.DataHawk.Core
{
    public class PropertyGridEditor : ScriptElementEditor<ScriptElement, PropertyGrid>
    {
        public ScriptContext Context { get; protected set; }

        public PropertyGridEditor(ScriptContext context, string text)
            : base(text)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            Context = context;

            Control.Dock = DockStyle.Fill;
            Text = text;
        }

        protected void SetProperties(object properties)
        {
            Control.SelectedObject = properties;
        }

    }
}
