namespace DorreLia.UserControls
{
    partial class ucFind
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblFindStatus = new System.Windows.Forms.Label();
            this.findText = new System.Windows.Forms.TextBox();
            this.lblFind = new System.Windows.Forms.Label();
            this.btnFind = new System.Windows.Forms.Button();
            this.lblRestart = new System.Windows.Forms.Label();
            this.chkCaseSensitive = new System.Windows.Forms.CheckBox();
            this.chkStartTop = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblFindStatus
            // 
            this.lblFindStatus.AutoSize = true;
            this.lblFindStatus.Location = new System.Drawing.Point(0, 162);
            this.lblFindStatus.Name = "lblFindStatus";
            this.lblFindStatus.Size = new System.Drawing.Size(66, 13);
            this.lblFindStatus.TabIndex = 13;
            this.lblFindStatus.Text = "Find Status: ";
            // 
            // findText
            // 
            this.findText.Location = new System.Drawing.Point(3, 23);
            this.findText.Name = "findText";
            this.findText.Size = new System.Drawing.Size(143, 20);
            this.findText.TabIndex = 7;
            this.findText.TextChanged += new System.EventHandler(this.findText_TextChanged);
            // 
            // lblFind
            // 
            this.lblFind.AutoSize = true;
            this.lblFind.Location = new System.Drawing.Point(3, 6);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(27, 13);
            this.lblFind.TabIndex = 9;
            this.lblFind.Text = "Find";
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(79, 117);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(67, 23);
            this.btnFind.TabIndex = 5;
            this.btnFind.Text = "Find";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // lblRestart
            // 
            this.lblRestart.AutoSize = true;
            this.lblRestart.Location = new System.Drawing.Point(3, 179);
            this.lblRestart.Name = "lblRestart";
            this.lblRestart.Size = new System.Drawing.Size(125, 13);
            this.lblRestart.TabIndex = 14;
            this.lblRestart.Text = "Click 'Find' to start at top.";
            this.lblRestart.Visible = false;
            // 
            // chkCaseSensitive
            // 
            this.chkCaseSensitive.AutoSize = true;
            this.chkCaseSensitive.Location = new System.Drawing.Point(38, 50);
            this.chkCaseSensitive.Name = "chkCaseSensitive";
            this.chkCaseSensitive.Size = new System.Drawing.Size(94, 17);
            this.chkCaseSensitive.TabIndex = 15;
            this.chkCaseSensitive.Text = "Case sensitive";
            this.chkCaseSensitive.UseVisualStyleBackColor = true;
            this.chkCaseSensitive.CheckedChanged += new System.EventHandler(this.chkCaseSensitive_CheckedChanged);
            // 
            // chkStartTop
            // 
            this.chkStartTop.AutoSize = true;
            this.chkStartTop.Location = new System.Drawing.Point(38, 74);
            this.chkStartTop.Name = "chkStartTop";
            this.chkStartTop.Size = new System.Drawing.Size(78, 17);
            this.chkStartTop.TabIndex = 16;
            this.chkStartTop.Text = "Start at top";
            this.chkStartTop.UseVisualStyleBackColor = true;
            this.chkStartTop.CheckedChanged += new System.EventHandler(this.chkStartTop_CheckedChanged);
            // 
            // ucFind
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkStartTop);
            this.Controls.Add(this.chkCaseSensitive);
            this.Controls.Add(this.lblRestart);
            this.Controls.Add(this.lblFindStatus);
            this.Controls.Add(this.findText);
            this.Controls.Add(this.lblFind);
            this.Controls.Add(this.btnFind);
            this.Name = "ucFind";
            this.Size = new System.Drawing.Size(153, 405);
            this.Load += new System.EventHandler(this.ucFind_Load);
            this.VisibleChanged += new System.EventHandler(this.ucFind_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lblFindStatus;
        private System.Windows.Forms.TextBox findText;
        private System.Windows.Forms.Label lblFind;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Label lblRestart;
        private System.Windows.Forms.CheckBox chkCaseSensitive;
        private System.Windows.Forms.CheckBox chkStartTop;
    }
}
