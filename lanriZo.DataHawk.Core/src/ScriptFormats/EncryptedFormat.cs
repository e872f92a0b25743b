/*
 * Load only writes a console message and leaves the script unchanged; GetData returns an empty
 * byte array.
 */
using System;
using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.Core.ScriptFormats
{
    public class EncryptedFormat
    {
        public virtual void Load(DataHawkScript scriptObject,byte[] data)
        {
            Console.WriteLine("Reading Encrypted File");
        }

        public virtual byte[] GetData(DataHawkScript scriptObject)
        {
            return new byte[]{}; 
        }

    }
}
