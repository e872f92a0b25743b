namespace DataHawk.Explorer {
    partial class DataHawkForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip ctrStatusBar;
        private System.Windows.Forms.ToolStripStatusLabel ctrQueryStatus;
        private System.Windows.Forms.Panel pnlScriptUI;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.ctrStatusBar = new System.Windows.Forms.StatusStrip();
            this.ctrQueryStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlScriptUI = new System.Windows.Forms.Panel();
            this.ctrStatusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrStatusBar
            // 
            this.ctrStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ctrQueryStatus});
            this.ctrStatusBar.Location = new System.Drawing.Point(0, 304);
            this.ctrStatusBar.Name = "ctrStatusBar";
            this.ctrStatusBar.Size = new System.Drawing.Size(582, 22);
            this.ctrStatusBar.SizingGrip = false;
            this.ctrStatusBar.TabIndex = 0;
            this.ctrStatusBar.Text = "statusStrip1";
            this.ctrStatusBar.Visible = false;
            // 
            // ctrQueryStatus
            // 
            this.ctrQueryStatus.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.ctrQueryStatus.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.ctrQueryStatus.Margin = new System.Windows.Forms.Padding(-1, 2, 0, -1);
            this.ctrQueryStatus.Name = "ctrQueryStatus";
            this.ctrQueryStatus.Size = new System.Drawing.Size(568, 21);
            this.ctrQueryStatus.Spring = true;
            this.ctrQueryStatus.Text = "Ready";
            this.ctrQueryStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ctrQueryStatus.Visible = false;
            // 
            // pnlScriptUI
            // 
            this.pnlScriptUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScriptUI.Location = new System.Drawing.Point(0, 0);
            this.pnlScriptUI.Name = "pnlScriptUI";
            this.pnlScriptUI.Size = new System.Drawing.Size(582, 326);
            this.pnlScriptUI.TabIndex = 1;
            // 
            // DataHawkForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 326);
            this.Controls.Add(this.pnlScriptUI);
            this.Controls.Add(this.ctrStatusBar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DataHawkForm";
            this.Text = "QueryScript";
            this.Load += new System.EventHandler(this.DataHawkForm_Load);
            this.ctrStatusBar.ResumeLayout(false);
            this.ctrStatusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
