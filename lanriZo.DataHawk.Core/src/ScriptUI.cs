using System.Windows.Forms;
using lanriZo.DataHawk.API.Script;

namespace lanriZo.DataHawk.Core
{
    /// <summary>
    /// The control of one open script: it holds the editor's and the runner's controls and shows
    /// one of them at a time.
    /// </summary>
    public class ScriptUI : UserControl, IScriptUI
    {
        private IScriptEditor _editor;
        private IScriptRunner _runner;

        public void SetEditor(IScriptEditor editor)
        {
            _editor = editor;
            AddView(editor.Control);
        }

        public void SetRunner(IScriptRunner runner)
        {
            _runner = runner;
            AddView(runner.Control);
        }

        private void AddView(Control control)
        {
            control.Dock = DockStyle.Fill;
            control.Visible = false;
            Controls.Add(control);
        }

        public void ShowEditView()
        {
            _runner.Control.Visible = false;
            _editor.Control.Visible = true;
        }

        /// <summary>
        /// Activates the runner, so that the script's parameters appear.
        /// </summary>
        public void ShowRunView()
        {
            _editor.Control.Visible = false;
            _runner.Control.Visible = true;
            _runner.Activate();
        }
    }
}
