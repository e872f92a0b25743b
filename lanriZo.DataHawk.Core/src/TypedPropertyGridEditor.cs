/*
 * Editor base class whose TypedPropertyGrid control pairs a page combo box with a property grid.
 * Subclasses register TType values with display text, mark the current one with SetCurrentType,
 * and show an object with SetProperties. When the user picks another combo entry, OnTypeChanged
 * receives that entry's value. A flag lets SetCurrentType change the selection without triggering
 * OnTypeChanged.
 */
using System;
using System.Windows.Forms;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;

namespace lanriZo.DataHawk.Core
{
    public abstract class TypedPropertyGridEditor<TType, TElement> : ScriptElementEditor<TElement, TypedPropertyGrid>
        where TElement : ScriptElement
    {
        public ScriptContext Context { get; protected set; }

        /// <summary>
        /// The base constructor has already created the control when the null context check throws.
        /// </summary>
        public TypedPropertyGridEditor(ScriptContext context, string title, TElement element)
            : base(title, element)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            Context = context;

            Control.Dock = DockStyle.Fill;
            Text = title;
            Control.cboPages.SelectedIndexChanged += new EventHandler(cboPages_SelectedIndexChanged);
        }

        protected void SetProperties(object properties)
        {
            Control.propertyGrid1.SelectedObject = properties;
        }

        protected void RegisterType(TType value, string text)
        {
            TypeItem item = new TypeItem() { Value = value, Text = text };
            Control.cboPages.Items.Add(item);
        }

        protected void SetCurrentType(TType value)
        {
            foreach (TypeItem item in Control.cboPages.Items)
            {
                // Selects the first entry whose value Equals the given one. If nothing matches,
                // the selection is left unchanged.
                if (item.Value.Equals(value))
                {
                    _ignoreTypeChangedEvent = true;
                    Control.cboPages.SelectedItem = item;
                    // No event comes when the entry is already selected, so the flag is cleared here.
                    _ignoreTypeChangedEvent = false;
                    return;
                }

            }
        }

        private bool _ignoreTypeChangedEvent = false;
        void cboPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The flag is set only while SetCurrentType selects an entry, so only that
            // programmatic change is skipped.
            if (_ignoreTypeChangedEvent)
            {
                _ignoreTypeChangedEvent = false;
                return;
            }

            TypeItem item = (TypeItem)Control.cboPages.SelectedItem;
            OnTypeChanged(item.Value);
        }

        /// <summary>
        /// Empty by default. Subclasses override it to react when the user picks an entry.
        /// </summary>
        protected virtual void OnTypeChanged(TType newValue)
        {
        }
        

        /// <summary>
        /// Pairs a registered value with its label. ToString supplies the text the combo box
        /// displays.
        /// </summary>
        private struct TypeItem
        {
            public TType Value { get; set; }
            public string Text { get; set; }
            public override string ToString()
            {
                return this.Text;
            }
        }

        void ElementEditor_EditorsChanged(object sender, EventArgs e)
        {

        }

        protected IElementEditor ElementEditor { get; set; }
    }
}
