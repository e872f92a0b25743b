namespace lanriZo.DataHawk.ScriptRunner
{
    partial class Runner
    {
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer ctrRunner;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.ctrRunner = new System.Windows.Forms.SplitContainer();
            this.ctrRunner.Panel2.SuspendLayout();
            this.ctrRunner.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(197, 512);
            this.propertyGrid1.TabIndex = 1;
            // 
            // ctrRunner
            // 
            this.ctrRunner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrRunner.Location = new System.Drawing.Point(0, 0);
            this.ctrRunner.Name = "ctrRunner";
            // 
            // ctrRunner.Panel2
            // 
            this.ctrRunner.Panel2.Controls.Add(this.propertyGrid1);
            this.ctrRunner.Size = new System.Drawing.Size(650, 512);
            this.ctrRunner.SplitterDistance = 449;
            this.ctrRunner.TabIndex = 2;
            // 
            // Runner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctrRunner);
            this.Name = "Runner";
            this.Size = new System.Drawing.Size(650, 512);
            this.ctrRunner.Panel2.ResumeLayout(false);
            this.ctrRunner.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
