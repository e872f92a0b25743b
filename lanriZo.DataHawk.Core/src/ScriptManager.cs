/*
 * Owns one script and the UI around it. Each constructor builds a DataHawkScript for the host and
 * can fill it through an adapter. Initialize then creates the script engine, a ScriptContext
 * shared with the editor, and the ScriptUI wired to an editor and a runner. Setting ViewMode
 * drives the UI and rebuilds engine parameters each time RunTime is set. Run and Execute do
 * nothing outside RunTime. Saving goes through the current adapter, which also supplies the title.
 */
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.Core.ScriptEngine;
using System;
using lanriZo.DataHawk.API.Core;
using System.Windows.Forms;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.ScriptEngine;
using System.Collections.Generic;
using System.Linq;

namespace lanriZo.DataHawk.Core
{
    /// <summary>
    /// ScriptManager controls the loading, saving, and initial state of the DataHawk Script
    /// </summary>
    public class ScriptManager : IScriptManager
    {
        private readonly IDataHawkHost _host;
        /// <summary>
        /// Editor, runner and UI are created in InitializeUI. The adapter stays null when the
        /// host-only constructor is used.
        /// </summary>
        private IScriptEditor _scriptEditor;
        private IScriptRunner _scriptRunner;
        private ScriptUI _scriptUI;
        private IScriptAdapter _adapter;
        private IScriptEngine _engine;
        

        #region Initialization

        /// <summary>
        /// Starts with an empty script and no adapter. SaveAllowed is false, Save() returns false
        /// and Title is Untitled until Save(adapter) supplies an adapter.
        /// </summary>
        public ScriptManager(IDataHawkHost env)
        {
            _host = env;

            DataHawkScript script = new DataHawkScript(env);
        
            IsLoaded = true;
            IsModified = true;

            Initialize(script);
        }

        public ScriptManager(IScriptAdapter adapter, IDataHawkHost env)
        {
            _adapter = adapter;
            _host = env;

            DataHawkScript script = new DataHawkScript(env);

            //load
            _host.MessageLogger.Publish(MessageTypeEnum.Info, string.Format("Loading script '{0}'", adapter));

            // The script is filled before Initialize, so the engine and the start-mode check read
            // the loaded content. If LoadScript throws, the exception leaves the constructor and
            // no engine or UI is created.
            _adapter.LoadScript(script);

            IsLoaded = true;
            IsModified = false;

            Initialize(script);
            
        }

        private void Initialize(DataHawkScript script)
        {

            // The engine is created first because both the context and the runner take it.
            _engine = ScriptEngine.ScriptEngine.CreateScriptEngine(_host, script);

            Context = new ScriptContext()
            {
                Host = _host,
                Script = script,                
                ScriptEngine = _engine
            };

            // InitializeUI reads Context and _engine, so it must run after both are assigned.
            InitializeUI();
        }

        /// <summary>
        /// Editor and runner are wired before the view is chosen. In execute mode the view is
        /// switched before Run, since Run does nothing outside RunTime view.
        /// </summary>
        private void InitializeUI()
        {
            _scriptUI = new ScriptUI();

            _scriptEditor = _host.CreateEditor();
            _scriptEditor.SetContext(Context);

            _scriptRunner = _host.CreateRunner();
            _scriptRunner.SetHostApplication(_host);
            _scriptRunner.SetScriptEngine(_engine);

            _scriptUI.SetEditor(_scriptEditor);
            _scriptUI.SetRunner(_scriptRunner);

            // In this branch, setting ViewMode also rebuilds the engine parameters and shows the
            // run view. The edit view is not shown.
            if (Context.Script.Configuration.StartInExecuteMode)
            {
                ViewMode = ViewModeEnum.RunTime;

                Run();
            }
            else
            {

                _scriptUI.ShowEditView();
            }
        }

        #endregion

        #region Title Display

        private void OnTitleChanged()
        {
            if (TitleChanged != null)
            {
                TitleChanged(this, new EventArgs());
            }
        }

        #endregion





        public bool IsLoaded
        {
            get;
            private set;
        }

        /// <summary>
        /// False whenever there is no adapter; otherwise the adapter's SupportsSave flag decides.
        /// </summary>
        public bool SaveAllowed
        {
            get
            {
                if (_adapter != null)
                    return _adapter.SupportsSave;
                else
                    return false;
            }
        }

        public bool IsModified
        {
            get { return true; }
            private set { }
        }

        /// <summary>
        /// Returns false without doing anything when no adapter exists. If SaveScript throws, the
        /// exception propagates before the log message and the return.
        /// </summary>
        public bool Save()
        {
            if (_adapter != null)
            {
                _adapter.SaveScript(Context.Script);
                _host.MessageLogger.Publish(MessageTypeEnum.Info, string.Format("Script saved to '{0}'", _adapter));
                IsModified = false;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Replaces the current adapter before saving, so later Save() calls and Title use the new
        /// one. TitleChanged is raised because Title comes from the adapter.
        /// </summary>
        public bool Save(IScriptAdapter adapter)
        {
            _adapter = adapter;
            _adapter.SaveScript(Context.Script);
            _host.MessageLogger.Publish(MessageTypeEnum.Info, string.Format("Script saved to '{0}'", _adapter));
            IsModified = false;
            OnTitleChanged();
            return true;
        }

        public void NewScript()
        {

        }
        #region IScriptManager Members


        /// <summary>
        /// Uses the adapter's ToString, the same text that is logged on load and save, or Untitled
        /// when there is no adapter.
        /// </summary>
        public string Title
        {
            get 
            {
                if (_adapter != null)
                {
                    return _adapter.ToString();
                }
                else 
                    return "Untitled";
            }
        }

        public event EventHandler TitleChanged;

        public event EventHandler NotificationMessage;

        /// <summary>
        /// Exposes the ScriptUI created in InitializeUI as this manager's control.
        /// </summary>
        public Control Control
        {
            get { return _scriptUI; }
        }

        #endregion

        #region IScriptManager Members



        /// <summary>
        /// The field is updated before the UI switches, so a Run call right after setting RunTime
        /// finds the RunTime mode. Values other than Design and RunTime are stored but change
        /// nothing on screen.
        /// </summary>
        public ViewModeEnum ViewMode
        {
            get { return _viewMode; }
            set
            {
                _viewMode = value;

                switch (_viewMode)
                {
                    case ViewModeEnum.Design:
                        _scriptUI.ShowEditView();
                        break;
                    case ViewModeEnum.RunTime:
                        
                        // Parameters are rebuilt on every entry into the run view, before it is
                        // shown, even when already in RunTime.
                        _engine.BuildParameters();


                        _scriptUI.ShowRunView();                        
                        break;
                }
            }
        }

        #endregion

        /// <summary>
        /// Starts the runner only in RunTime view; otherwise returns and leaves IsStarted unchanged.
        /// </summary>
        public void Run()
        {
            if (ViewMode != ViewModeEnum.RunTime)
                return;

            _scriptRunner.Start();

            // Nothing in this class sets IsStarted back to false once it is true.
            IsStarted = true;
        }

        public bool IsStarted { get; private set; }

        public ScriptContext Context { get; private set; }

        public IScriptAdapter ScriptAdapter
        {
            get { return _adapter; }
        }

        private ViewModeEnum _viewMode;

        /// <summary>
        /// Gives the same result as the explicit interface implementation below, because both
        /// delegate to BuildMasterQueries.
        /// </summary>
        public IEnumerable<QueryInfo> GetMasterQueries()
		{
            return BuildMasterQueries();
        }

        /// <summary>
        /// Ignored outside RunTime view or for a null query. Errors from getting, running or
        /// displaying the query are logged and shown in a message box, not thrown.
        /// </summary>
        public void Execute(QueryElement query) 
		{
		    if (ViewMode != ViewModeEnum.RunTime)
                return;

            if (query == null)
                return;

            try
            {
                // A failure in GetQueryManager, Execute or Display jumps to the catch. Display
                // therefore runs only after Execute succeeds.
                IQueryManager qm = _engine.GetQueryManager(query);
                qm.Execute();
                qm.Display();
            }
            catch (Exception ex)
            {
                string message = ex.Message;

                _host.MessageLogger.Publish(MessageTypeEnum.Error, message);

                MessageBox.Show(message, "Script Runner", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

            // Reached after success and after a handled error alike, so IsStarted becomes true
            // even when the query failed.
            IsStarted = true;
        }

		IEnumerable<QueryInfo> IScriptManager.GetMasterQueries() 
		{
            return BuildMasterQueries();
        }

        private IEnumerable<QueryInfo> BuildMasterQueries() 
        {
            // The query is deferred. The filter over Context.Script.Queries runs each time the
            // result is enumerated, and each enumeration creates new QueryInfo objects for the
            // queries whose MasterQuery flag is set.
            return Context.Script.Queries.Where(q => q.MasterQuery).Select(q => new QueryInfo(_engine, q));
        }
    }
}
