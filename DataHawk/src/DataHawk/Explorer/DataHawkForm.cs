/*
 * Shows a script manager's control in a window whose caption follows the manager's Title; the
 * control is attached on Load, not in the constructor, and IScriptContainer Show and Close pass
 * straight to the form.
 */
using System;
using System.Windows.Forms;
using lanriZo.DataHawk.API;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.ScriptEditor;

namespace DataHawk.Explorer {
    public partial class DataHawkForm : Form, IScriptContainer {
        public DataHawkForm(IScriptManager scriptManager) {
            InitializeComponent();

            ScriptManager = scriptManager;
            // Later title changes reach the caption through this handler; the line below sets the
            // initial one.
            ScriptManager.TitleChanged += ScriptManager_TitleChanged;

            this.Text = ScriptManager.Title;
        }

        void ScriptManager_TitleChanged(object sender, EventArgs e) {
            this.Text = ScriptManager.Title;
        }

        public IScriptManager ScriptManager {
            get;
            private set;
        }

        private void DataHawkForm_Load(object sender, EventArgs e) {
            // Docking fills pnlScriptUI, which itself fills the form.
            ScriptManager.Control.Dock = DockStyle.Fill;
            pnlScriptUI.Controls.Add(ScriptManager.Control);

            this.WindowState = FormWindowState.Maximized;
        }

        #region IScriptContainer Members

        void IScriptContainer.Show() {
            Show();
        }

        void IScriptContainer.Close() {
            this.Close();
        }

        #endregion
    }
}
