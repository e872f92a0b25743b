/*
 * Pairs an add-on type with the action type applied to it.
 */
using System;

namespace DataHawk.Explorer.AppSettings.Controls
{
    public class AddOnActionEventArgs
    {
        public Type AddOnType { get; set; }
        public AddOnActionTypeEnum ActionType { get; set; }
    }
}
