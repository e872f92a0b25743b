using System;
using System.Windows.Forms;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Core;

namespace lanriZo.DataHawk.Core
{
    /// <summary>
    /// Base class for a IScriptElementEditor implementation
    /// </summary>
    public abstract class ScriptElementEditor<TElement,TControl> : 
        IScriptElementEditor
        where TElement : ScriptElement
        where TControl:Control,new()
    {
        private string _text;
        TElement _element = default(TElement);
        IScriptElementEditor[] _elementEditors;

        public TElement Element
        {
            get { return _element; }
            private set { _element = value; }
        }

        public ScriptElementEditor(string text, TElement element, TControl control)
        {
            // Text goes through the property, which raises TextChanged; no handler can be attached
            // during construction, so nothing fires yet.
            Text = text;
            Control = control;
            Element = element;
        }

        /// <summary>
        /// Element stays null here, since its setter is private and only the constructors assign
        /// it.
        /// </summary>
        public ScriptElementEditor(string text, TControl control)
        {
            Text = text;
            Control = control;
        }

        /// <summary>
        /// The control is created through the new() constraint; Element stays null.
        /// </summary>
        public ScriptElementEditor(string text)
        {
            Text = text;            
            Control = new TControl();

        }

        public ScriptElementEditor(string text, TElement element)
        {
            Text = text;
            Control = new TControl();
            Element = element;

        }

        #region IScriptElementEditor Members

        public IRemoveBehavior RemoveBehavior { get; set; }

        public IAddChildBehavior AddChildBehavior { get; set; }

        public IElementActionsProvider ElementActionsProvider { get; set; }

        public IElementEditorsProvider ElementEditorsProvider { get; set; }

        /// <summary>
        /// Name displayed on script editor
        /// </summary>
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                // Raised on every assignment, even when the new text equals the old one.
                if (TextChanged != null)
                    TextChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Stays null unless a subclass assigns it.
        /// </summary>
        public EditorAction[] EditorActions { get; protected set; }


        /// <summary>
        /// Gets the Control displayed on the right hand side of the script editor
        /// </summary>
        protected TControl Control { get; set; }

        #region IScriptElementEditor Members


        public IScriptElementEditor[] ElementEditors
        {
            get { return _elementEditors; }
            // Every assignment raises EditorsChanged so the editor tree re-reads the array, even
            // if the same array is assigned again.
            protected set
            {
                _elementEditors = value;
                OnEditorsChanged();
            }
        }


        /// <summary>
        /// Specify which editor in the ElementEditors array should be selected (when editors change)
        /// </summary>
        public IScriptElementEditor AutoSelectEditor
		{
			get;
			set;
		}


        /// <summary>
        /// Exposes the control as a plain Control for interface callers; null when a null control
        /// was passed in.
        /// </summary>
        public Control GetControl()
        {
            return Control;
        }

        #region IScriptElementEditor Members

        /// <summary>
        /// Notifies the script editor that this editor's set of editors changed so that ElementEditors can be re-retrieved.
        /// You need to fire this event on editors in response to changing collections or properties
        /// in order for the script editors tree to reflect these changes.
        /// </summary>
        public event EventHandler EditorsChanged;
        #endregion

        /// <summary>
        /// Use after changing ElementEditors contents in place, because that does not go through
        /// the setter and raises nothing.
        /// </summary>
        protected void UpdateEditors()
        {
            OnEditorsChanged();
        }

        protected void OnEditorsChanged()
        {
            if (EditorsChanged != null)
                EditorsChanged(this, new EventArgs());
        }

        /// <summary>
        /// Fired when an editor is removed
        /// </summary>
        public event EventHandler EditorRemoved;
        protected void OnEditorRemoved()
        {
            if (EditorRemoved != null)
                EditorRemoved(this, new EventArgs());
        }

        /// <summary>
        /// Indicates that the element's set of actions may have changed (Selected)
        /// </summary>
        public event EventHandler ActionsChanged;

        /// <summary>
        /// Indicates that the element's display text has been changed (Modified)
        /// </summary>
        public event EventHandler TextChanged;
        #endregion

        #endregion


    }
}
