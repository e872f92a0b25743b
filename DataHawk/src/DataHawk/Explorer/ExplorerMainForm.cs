/*
 * Acts as the MDI shell for script windows. LoadDataHawk fills Open and Save As with one entry per
 * script selector provider that has an instance, and also fills the recent list. The Script menu's
 * commands reach the active child's script manager through WithScript. Opening and saving push the
 * adapter to the front of the host's most recent items and rebuild that menu. Errors from these
 * commands are logged to the host's message logger and shown in a message box rather than
 * propagated.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using lanriZo.DataHawk.API.Core;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.Core;
using DataHawk.Explorer.AppSettings;

namespace DataHawk.Explorer
{
    /// <summary>
    /// The main window: scripts open in DataHawkForm windows inside it; its menus open, save and
    /// run them through the host's script selectors.
    /// </summary>
    public class ExplorerMainForm : Form
    {
        public TextBox txtMessages;
        internal ToolStripStatusLabel ctrStatusLabel;
        /// <summary>
        /// Open, Save As and Recent stay empty until LoadDataHawk fills them; Queries is rebuilt
        /// each time it opens.
        /// </summary>
        private readonly ToolStripMenuItem _openMenu = new ToolStripMenuItem("&Open");
        private readonly ToolStripMenuItem _saveAsMenu = new ToolStripMenuItem("Save &As");
        private readonly ToolStripMenuItem _recentMenu = new ToolStripMenuItem("&Recent");
        private readonly ToolStripMenuItem _queriesMenu = new ToolStripMenuItem("&Queries");
        private const string ExplorerTitle = "DataHawk Explorer";

        public ExplorerMainForm()
        {
            Text = ExplorerTitle;
            // With IsMdiContainer set, DataHawkForm windows can take this form as MdiParent;
            // MdiChildActivate keeps the title in step with them.
            MdiChildActivate += MainForm_MdiChildActivate;
            IsMdiContainer = true;
            ClientSize = new System.Drawing.Size(900, 650);

            var fileMenu = new ToolStripMenuItem("&File");
            // New builds a script manager from the host alone, without an adapter.
            fileMenu.DropDownItems.Add("&New", null, (sender, e) => ShowScript(new ScriptManager(Program.DataHawk)));
            fileMenu.DropDownItems.Add(_openMenu);
            fileMenu.DropDownItems.Add("&Save", null, Save_Click);
            fileMenu.DropDownItems.Add(_saveAsMenu);
            fileMenu.DropDownItems.Add(_recentMenu);
            fileMenu.DropDownItems.Add(new ToolStripSeparator());
            fileMenu.DropDownItems.Add("E&xit", null, (sender, e) => Close());

            var scriptMenu = new ToolStripMenuItem("&Script");
            scriptMenu.DropDownItems.Add("&Design view", null, (sender, e) => WithScript(s => s.ViewMode = ViewModeEnum.Design));
            scriptMenu.DropDownItems.Add("Run &view", null, (sender, e) => WithScript(s => s.ViewMode = ViewModeEnum.RunTime));
            scriptMenu.DropDownItems.Add("&Run", null, (sender, e) => WithScript(s => s.Run()));
            scriptMenu.DropDownItems.Add(_queriesMenu);
            // The placeholder gives Queries a drop-down to open, so DropDownOpening can run and
            // replace it.
            _queriesMenu.DropDownItems.Add("(none)");
            _queriesMenu.DropDownOpening += QueriesMenu_DropDownOpening;

            var toolsMenu = new ToolStripMenuItem("&Tools");
            toolsMenu.DropDownItems.Add("&Options...", null, Options_Click);

            var menu = new MenuStrip { Renderer = new MainFormToolStripRenderer() };
            menu.Items.AddRange(new ToolStripItem[] { fileMenu, scriptMenu, toolsMenu });
            MainMenuStrip = menu;

            ctrStatusLabel = new ToolStripStatusLabel("Ready") { Spring = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            var status = new StatusStrip { Renderer = new MainFormToolStripRenderer() };
            status.Items.Add(ctrStatusLabel);

            txtMessages = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Bottom, Height = 110 };

            // Controls added last dock first: the menu takes the top, the status strip the bottom,
            // and the message box sits just above the status strip.
            Controls.Add(txtMessages);
            Controls.Add(status);
            Controls.Add(menu);
        }

        /// <summary>
        /// Fills the menus from the host's script selectors and most recent items.
        /// </summary>
        public void LoadDataHawk()
        {
            // Both menus are cleared so a reload after Options does not duplicate entries.
            _openMenu.DropDownItems.Clear();
            _saveAsMenu.DropDownItems.Clear();
            foreach (var info in Program.DataHawk.ScriptSelectorProviders.Where(p => p.Instance != null))
            {
                // Each iteration gets its own copy, so every entry keeps its own provider; an open
                // selector that returns null is ignored by OpenScript.
                var provider = info.Instance;
                _openMenu.DropDownItems.Add(provider.Label, null, (sender, e) => OpenScript(provider.CreateOpenSelector().SelectScript()));
                _saveAsMenu.DropDownItems.Add(provider.Label, null, (sender, e) => SaveScriptAs(provider));
            }
            LoadRecentItems();
        }

        private void LoadRecentItems()
        {
            _recentMenu.DropDownItems.Clear();
            foreach (var item in Program.DataHawk.MostRecentItems)
            {
                // A recent entry reopens its adapter through OpenScript, which also moves it back
                // to the front.
                _recentMenu.DropDownItems.Add(item.ToString(), null, (sender, e) => OpenScript(item));
            }
        }

        private void ShowScript(IScriptManager scriptManager)
        {
            var form = new DataHawkForm(scriptManager) { MdiParent = this };
            form.Show();
        }

        private void OpenScript(IScriptAdapter adapter)
        {
            if (adapter == null)
                return;
            try
            {
                // A script that fails to load is reported and never reaches the recent list,
                // because AddRecentItem runs only after ShowScript returns.
                ShowScript(new ScriptManager(adapter, Program.DataHawk));
                AddRecentItem(adapter);
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        private static void ShowError(Exception ex)
        {
            Program.DataHawk.MessageLogger.Publish(MessageTypeEnum.Error, ex.Message);
            MessageBox.Show(ex.Message, "DataHawk", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The adapter goes to the front of the most recent items, once.
        /// </summary>
        private void AddRecentItem(IScriptAdapter adapter)
        {
            var items = Program.DataHawk.MostRecentItems;
            // Entries match on runtime type and ToString. Example: with recent items [B, A],
            // reopening A removes A and inserts it first, giving [A, B].
            items.RemoveAll(i => i.GetType() == adapter.GetType() && i.ToString() == adapter.ToString());
            items.Insert(0, adapter);
            LoadRecentItems();
        }

        private void WithScript(Action<IScriptManager> action)
        {
            // Without an active script window, the action is skipped silently.
            var container = ActiveMdiChild as IScriptContainer;
            try
            {
                if (container != null)
                    action(container.ScriptManager);
            }
            catch (Exception ex)
            {
                ShowError(ex);
            }
        }

        /// <summary>
        /// The active script's Title, where it has one, is the Explorer's title.
        /// </summary>
        private void MainForm_MdiChildActivate(object sender, EventArgs e)
        {
            var container = ActiveMdiChild as IScriptContainer;
            // This also runs when the last child closes; ActiveMdiChild is then null and the
            // default title returns.
            var title = container == null ? null : container.ScriptManager.Context.Script.Configuration.Title;
            Text = string.IsNullOrEmpty(title) ? ExplorerTitle : title;
        }

        private void Save_Click(object sender, EventArgs e)
        {
            WithScript(s =>
                           {
                               // A script that cannot be saved in place goes to Save As of the
                               // first provider with an instance; if there is none, nothing
                               // happens.
                               if (s.SaveAllowed)
                               {
                                   s.Save();
                                   AddRecentItem(s.ScriptAdapter);
                               }
                               else
                               {
                                   var info = Program.DataHawk.ScriptSelectorProviders.FirstOrDefault(p => p.Instance != null);
                                   if (info != null)
                                       SaveScriptAs(info.Instance);
                               }
                           });
        }

        private void SaveScriptAs(IScriptSelectorProvider provider)
        {
            WithScript(s =>
                           {
                               // A cancelled selector gives null, and only a save that reports
                               // success is recorded as recent.
                               var adapter = provider.CreateSaveSelector().SelectScript();
                               if (adapter != null && s.Save(adapter))
                                   AddRecentItem(adapter);
                           });
        }

        private void QueriesMenu_DropDownOpening(object sender, EventArgs e)
        {
            // The menu is rebuilt on every opening from the active script's master queries.
            // Example: a query named Orders with an empty DisplayName shows Orders in either view.
            _queriesMenu.DropDownItems.Clear();
            WithScript(s =>
                           {
                               foreach (var info in s.GetMasterQueries())
                               {
                                   var query = info.Element;
                                   // DisplayName's parameters exist only once the run view has built them.
                                   var text = string.IsNullOrEmpty(query.DisplayName) ? query.Name
                                              : s.ViewMode == ViewModeEnum.RunTime ? info.DisplayName : query.DisplayName;
                                   var item = _queriesMenu.DropDownItems.Add(text, null, (o, args) => s.Execute(query));
                                   // Execute runs only in the run view.
                                   item.Enabled = s.ViewMode == ViewModeEnum.RunTime;
                               }
                           });
            // No active script, or no master queries, leaves the list empty, so a disabled
            // placeholder is shown.
            if (_queriesMenu.DropDownItems.Count == 0)
                _queriesMenu.DropDownItems.Add("(none)").Enabled = false;
        }

        private void Options_Click(object sender, EventArgs e)
        {
            using (var dialog = new OptionsDialog())
            {
                // Only OK reloads the menus, so provider entries reflect the saved settings.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    LoadDataHawk();
            }
        }
    }
}
