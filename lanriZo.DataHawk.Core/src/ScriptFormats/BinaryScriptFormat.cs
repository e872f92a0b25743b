/*
 * Binary script format whose members are both virtual. Load only writes a console message and does
 * not touch the script. GetData returns an empty byte array.
 */
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Core;
using System;

namespace lanriZo.DataHawk.Core.ScriptFormats
{
    public class BinaryScriptFormat
    {
        #region IScriptFormat Members

        public virtual void Load(DataHawkScript scriptObject, byte[] data)
        {
            Console.WriteLine("Reading Binary File");
        }

        public virtual byte[] GetData(DataHawkScript scriptObject)
        {
            return new byte[0];
        }
        #endregion
    }
}
