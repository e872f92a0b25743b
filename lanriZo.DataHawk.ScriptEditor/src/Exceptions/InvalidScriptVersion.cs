/*
 * Exception carrying a fixed message that the script version is incompatible.
 */
using System;

namespace lanriZo.DataHawk.ScriptEditor.Exceptions
{
    public class InvalidScriptVersion : Exception
    {
        public InvalidScriptVersion()
            : base("Script version is not compatible.")
        {

        }
    }



}
