/*
 * Shows the tables of a query result stacked vertically, with one equal-height slot per table.
 * Display counts the tables and rebuilds the slot panel through BuildPanelSimple. It then sizes
 * the slots with PositionControls, loads each table into its view and docks that view into the
 * matching slot. The slot count is kept in _controlCount and the slots live in _activePanel; the
 * build, positioning and resize paths all share both fields. Context changes raised by any view
 * are passed on to the optional IContextStateListener.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using lanriZo.DataHawk.API.ScriptEngine;

namespace lanriZo.DataHawk.ScriptRunner
{
    public class FixedControlLayout : UserControl, IControlLayout
    {
        private IContainer components = null;
        private int _controlCount;
        /// <summary>
        /// Holds one bordered child panel per result table, in result order, and is null until the
        /// first build.
        /// </summary>
        private Panel _activePanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FixedControlLayout";
            this.ResumeLayout(false);
        }
        #endregion

        public FixedControlLayout()
        {
            InitializeComponent();
        }

        public FixedControlLayout(IContextStateListener contextStateListener) : this()
        {
            ContextStateListener = contextStateListener;
        }

        private int ControlCount
        {
            get { return _controlCount; }
            set
            {
            }
        }

        /// <summary>
        /// Replaces whatever sits in slot index with control, docked to fill the slot; index must
        /// be below the slot count built for the current result.
        /// </summary>
        private void SetControl(int index, Control control)
        {
            Control slot = _activePanel.Controls[index];
            slot.Controls.Clear();
            control.Dock = DockStyle.Fill;
            slot.Controls.Add(control);
        }

        #region IControlLayout Members

        public void PrepareForOutput()
        {
        }

        public void Display(QueryResult result)
        {
            ResultTableInfo[] resultTables = result.ResultTables;
            // Must be set before the rebuild, because both BuildPanelSimple and PositionControls
            // read it; with no tables no slots are built and PositionControls returns early.
            _controlCount = resultTables.Count();
            BuildPanelSimple();
            PositionControls();
            int i = 0;
            foreach (var info in resultTables)
            {
                // Each view is subscribed so that its context changes reach the listener through
                // DataView_ContextUpdated.
                info.DataView.ContextUpdated += DataView_ContextUpdated;
                info.DataView.LoadData(info.DataTable);
                // i follows the enumeration order, so table n lands in slot n, which
                // BuildPanelSimple has just created.
                SetControl(i, info.DataView.ViewControl);
                i++;
            }
        }

        public void FinalizeOutput()
        {
        }
        #endregion

        private void DataView_ContextUpdated(object sender, System.EventArgs e)
        {
            if (ContextStateListener != null)
            {
                ContextStateListener.ContextChanged();
            }
        }

        protected IContextStateListener ContextStateListener { get; set; }

        /// <summary>
        /// Rebuilds the slot panel while moving existing slots, up to the new count, into it so
        /// their views survive. Slots beyond the old count are added empty. Old slots beyond the
        /// new count stay in the old panel, which is taken off this control but not disposed.
        /// </summary>
        protected void BuildPanel()
        {
            Panel panel = new Panel()
                              {
                                  Dock = DockStyle.Fill,
                                  BorderStyle = BorderStyle.None
                              };
            for (int i = 0; i < _controlCount; i++)
            {
                if (_activePanel != null && i < _activePanel.Controls.Count)
                    panel.Controls.Add(_activePanel.Controls[i]);
                else
                    panel.Controls.Add(new Panel { BorderStyle = BorderStyle.Fixed3D, Margin = new Padding(1) });
            }
            Controls.Add(panel);
            if (_activePanel != null)
                Controls.Remove(_activePanel);
            _activePanel = panel;
        }

        protected void BuildPanelSimple()
        {
            SuspendLayout();
            // Drops the previous panel and its slots entirely, disposing them with their views,
            // unlike BuildPanel, which reuses them.
            if (_activePanel != null)
                _activePanel.Dispose();
            Controls.Clear();
            Panel panel = new Panel()
                              {
                                  Dock = DockStyle.Fill,
                                  BorderStyle = BorderStyle.FixedSingle
                              };
            for (int i = 0; i < _controlCount; i++)
            {
                panel.Controls.Add(new Panel { BorderStyle = BorderStyle.Fixed3D, Margin = new Padding(1) });
            }
            Controls.Add(panel);
            ResumeLayout(true);
            _activePanel = panel;
        }

        /// <summary>
        /// Integer division splits the height equally and leaves any remainder unused at the
        /// bottom: a 100-pixel panel with 3 tables gives slots 33 high at y 0, 33 and 66.
        /// </summary>
        protected void PositionControls()
        {
            if (_controlCount <= 0 || _activePanel == null)
                return;
            Size size = _activePanel.ClientSize;
            int newHeight = (size.Height / _controlCount);
            int y = 0;
            foreach (Control control in _activePanel.Controls)
            {
                control.Location = new Point(0, y);
                control.Size = new Size(size.Width, newHeight);
                y += newHeight;
            }
        }

        /// <summary>
        /// Keeps the slots at equal heights whenever the control changes size.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            PositionControls();
        }

    }

}
