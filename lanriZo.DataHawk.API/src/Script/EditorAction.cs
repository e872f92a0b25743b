/*
 * A named action that, when run, raises ActionSelected and then ActionCompleted synchronously on
 * the calling thread; an event with no subscribers is skipped.
 */
using System;
namespace lanriZo.DataHawk.API.Script
{
    public class EditorAction
    {
        public string Name { get; set; }
        public bool Enabled { get; set; }

        public event EventHandler ActionSelected;
        public event EventHandler ActionCompleted;

        public virtual void DoAction()
        {
            if (this.ActionSelected != null)
                this.ActionSelected(this, new EventArgs());

            OnActionCompleted();
        }

        protected virtual void OnActionCompleted()
        {
            // Each raise passes a fresh empty EventArgs.
            if (this.ActionCompleted != null)
                this.ActionCompleted(this, new EventArgs());
        }


    }
}
