/*
 * Event arguments that carry one settable ScriptElement, PreviousElement.
 */
using System;
using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.Core
{
    public class ElementChangedEventArgs : EventArgs
    {
        public ScriptElement PreviousElement { get; set; }
    }
}
