namespace DorreLia.UserControls
{
    partial class ucHelp
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.lblMultiShortCut = new System.Windows.Forms.Label();
            this.lblShortCut = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMultiShortCut
            // 
            this.lblMultiShortCut.AutoSize = true;
            this.lblMultiShortCut.Location = new System.Drawing.Point(45, 60);
            this.lblMultiShortCut.Name = "lblMultiShortCut";
            this.lblMultiShortCut.Size = new System.Drawing.Size(39, 13);
            this.lblMultiShortCut.TabIndex = 3;
            this.lblMultiShortCut.Text = "Label1";
            this.lblMultiShortCut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblMultiShortCut.Visible = false;
            // 
            // lblShortCut
            // 
            this.lblShortCut.Location = new System.Drawing.Point(3, 17);
            this.lblShortCut.Name = "lblShortCut";
            this.lblShortCut.Size = new System.Drawing.Size(147, 375);
            this.lblShortCut.TabIndex = 2;
            this.lblShortCut.Text = "List of EBB Shortcuts";
            // 
            // ucHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblMultiShortCut);
            this.Controls.Add(this.lblShortCut);
            this.Name = "ucHelp";
            this.Size = new System.Drawing.Size(153, 405);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblMultiShortCut;
        private System.Windows.Forms.Label lblShortCut;
    }
}
