/*
 * Manages one loaded script in a WinForms control: switches between design and run-time modes,
 * saves through its own or a given adapter, runs the script or one query, tracks modification and
 * title, and lists master queries.
 */
using System;
using System.Collections.Generic;


using System.Windows.Forms;


using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.API.Script
{
    public interface IScriptManager
    {
        ScriptContext Context { get; }

        Control Control { get; }

        bool IsLoaded { get; }

        ViewModeEnum ViewMode { get; set; }

        IScriptAdapter ScriptAdapter { get; }

        bool Save();

        bool Save(IScriptAdapter adapter);

        bool SaveAllowed { get; }

        bool IsModified { get; }

        void Run();

        void Execute(QueryElement query);

        string Title { get; }

        event EventHandler TitleChanged;

        IEnumerable<QueryInfo> GetMasterQueries();
    }

    public enum ViewModeEnum
    {
        Design,
        RunTime
    }
}
