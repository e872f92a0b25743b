/*
 * Hosts a script's query output beside a property grid of its parameters. The constructor puts a
 * FixedControlLayout in the left split panel. Once SetScriptEngine and SetHostApplication have
 * been called, Start runs the engine's auto-run query, and the engine's QueryCompleted event hands
 * the result to the layout. Activate fills the grid, and a nested listener refreshes it when a
 * view reports a context change.
 */
using System;
using System.Windows.Forms;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Core;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.API.ScriptEngine;
using System.Collections.Generic;
using System.Linq;

namespace lanriZo.DataHawk.ScriptRunner
{
    public partial class Runner : UserControl, IScriptRunner
    {
        private IControlLayout _controlLayout;
        private IScriptEngine _engine;
        private IDataHawkHost _host;

        public Runner()
        {
            InitializeComponent();
            // The listener is given this Runner so that it can reach the private property grid.
            var layout = new FixedControlLayout(new ContextStateListener(this));
            layout.Dock = DockStyle.Fill;
            layout.Visible = true;
            ctrRunner.Panel1.Controls.Add(layout);
            _controlLayout = layout;
        }

        #region IScriptRunner Members

        public Control Control
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Any exception from the engine or query is logged as an error and also shown in a message
        /// box rather than passed to the caller; a missing auto-run query only logs a warning.
        /// </summary>
        public void Start()
        {
            try
            {
                var query = _engine.GetAutoRunQuery();
                if (query != null)
                {
                    IQueryManager qm = _engine.GetQueryManager(query);
                    qm.Execute();
                    qm.Display();
                }
                else
                {
                    _host.MessageLogger.Publish(MessageTypeEnum.Warning, "AutoRunQuery has not been specified.");
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                _host.MessageLogger.Publish(MessageTypeEnum.Error, msg);
                MessageBox.Show(msg, "Script Runner", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void SetScriptEngine(IScriptEngine engine)
        {
            _engine = engine;
            _engine.QueryCompleted += Engine_QueryCompleted;
        }

        /// <summary>
        /// Calls the layout in the fixed order prepare, display, finalize for each completed query.
        /// </summary>
        private void Engine_QueryCompleted(object sender, QueryCompletedEventArgs e)
        {
            _controlLayout.PrepareForOutput();
            _controlLayout.Display(e.Result);
            _controlLayout.FinalizeOutput();
        }

        public void Activate()
        {
            // Only parameters that implement IPropertyPageParameter are shown in the grid.
            List<IPropertyPageParameter> list = _engine.Parameters.OfType<IPropertyPageParameter>().ToList();
            propertyGrid1.SelectedObject = new ParametersDescriptor(list);
        }

        #endregion

        public void SetHostApplication(IDataHawkHost host)
        {
            _host = host;
        }

        private class ContextStateListener : IContextStateListener
        {
            private readonly Runner _runner;

            public ContextStateListener(Runner runner)
            {
                _runner = runner;
            }

            #region IContextStateListener Members

            /// <summary>
            /// Redraws the grid so that parameter values changed through a view's context appear.
            /// </summary>
            public void ContextChanged()
            {
                _runner.propertyGrid1.Refresh();
            }

            #endregion
        }
    }
}
