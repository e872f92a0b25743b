/*
 * Load writes a console message and does not change the script.
 */
using System;
using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.Core.ScriptFormats
{
    public class SqlTemplateFormat
    {
        public virtual void Load(DataHawkScript scriptObject, string data)
        {
            Console.WriteLine("Reading Sql Template File");
        }
    }
}
