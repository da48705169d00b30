namespace DorreLia.UserControls
{
    partial class ucWelcome
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.lbldaysleft = new System.Windows.Forms.Label();
            this.cmdExit = new System.Windows.Forms.Button();
            this.txtAgree = new System.Windows.Forms.TextBox();
            this.cmdOKButton = new System.Windows.Forms.Button();
            this.lblVersion = new System.Windows.Forms.Label();
            this.rtfWelcomeText = new System.Windows.Forms.RichTextBox();
            this.codebutton = new System.Windows.Forms.Button();
            this.WebBrowserDisplay = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // lbldaysleft
            // 
            this.lbldaysleft.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbldaysleft.AutoSize = true;
            this.lbldaysleft.Location = new System.Drawing.Point(471, 521);
            this.lbldaysleft.Name = "lbldaysleft";
            this.lbldaysleft.Size = new System.Drawing.Size(39, 13);
            this.lbldaysleft.TabIndex = 13;
            this.lbldaysleft.Text = "Label1";
            // 
            // cmdExit
            // 
            this.cmdExit.Location = new System.Drawing.Point(270, 506);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(75, 23);
            this.cmdExit.TabIndex = 12;
            this.cmdExit.Text = "Exit";
            this.cmdExit.UseVisualStyleBackColor = true;
            this.cmdExit.Visible = false;
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click_1);
            // 
            // txtAgree
            // 
            this.txtAgree.Location = new System.Drawing.Point(93, 518);
            this.txtAgree.Name = "txtAgree";
            this.txtAgree.Size = new System.Drawing.Size(100, 20);
            this.txtAgree.TabIndex = 11;
            this.txtAgree.Visible = false;
            // 
            // cmdOKButton
            // 
            this.cmdOKButton.Location = new System.Drawing.Point(234, 505);
            this.cmdOKButton.Name = "cmdOKButton";
            this.cmdOKButton.Size = new System.Drawing.Size(75, 23);
            this.cmdOKButton.TabIndex = 9;
            this.cmdOKButton.Text = "Continue";
            this.cmdOKButton.UseVisualStyleBackColor = true;
            this.cmdOKButton.Click += new System.EventHandler(this.cmdOKButton_Click_1);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(32, 484);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(42, 13);
            this.lblVersion.TabIndex = 8;
            this.lblVersion.Text = "Version";
            // 
            // rtfWelcomeText
            // 
            this.rtfWelcomeText.DetectUrls = false;
            this.rtfWelcomeText.Location = new System.Drawing.Point(19, 4);
            this.rtfWelcomeText.Name = "rtfWelcomeText";
            this.rtfWelcomeText.ReadOnly = true;
            this.rtfWelcomeText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rtfWelcomeText.ShortcutsEnabled = false;
            this.rtfWelcomeText.Size = new System.Drawing.Size(525, 471);
            this.rtfWelcomeText.TabIndex = 14;
            this.rtfWelcomeText.Text = "";
            // 
            // codebutton
            // 
            this.codebutton.Location = new System.Drawing.Point(503, 484);
            this.codebutton.Name = "codebutton";
            this.codebutton.Size = new System.Drawing.Size(41, 23);
            this.codebutton.TabIndex = 15;
            this.codebutton.Text = "Code";
            this.codebutton.UseVisualStyleBackColor = true;
            this.codebutton.Click += new System.EventHandler(this.Codebutton_Click);
            // 
            // WebBrowserDisplay
            // 
            this.WebBrowserDisplay.AllowNavigation = false;
            this.WebBrowserDisplay.AllowWebBrowserDrop = false;
            this.WebBrowserDisplay.IsWebBrowserContextMenuEnabled = false;
            this.WebBrowserDisplay.Location = new System.Drawing.Point(4, 291);
            this.WebBrowserDisplay.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebBrowserDisplay.Name = "WebBrowserDisplay";
            this.WebBrowserDisplay.ScriptErrorsSuppressed = true;
            this.WebBrowserDisplay.Size = new System.Drawing.Size(250, 250);
            this.WebBrowserDisplay.TabIndex = 16;
            this.WebBrowserDisplay.TabStop = false;
            this.WebBrowserDisplay.Visible = false;
            this.WebBrowserDisplay.WebBrowserShortcutsEnabled = false;
            // 
            // ucWelcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.WebBrowserDisplay);
            this.Controls.Add(this.codebutton);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.rtfWelcomeText);
            this.Controls.Add(this.lbldaysleft);
            this.Controls.Add(this.cmdExit);
            this.Controls.Add(this.txtAgree);
            this.Controls.Add(this.cmdOKButton);
            this.Name = "ucWelcome";
            this.Size = new System.Drawing.Size(564, 559);
            this.VisibleChanged += new System.EventHandler(this.ucWelcome_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbldaysleft;
        private System.Windows.Forms.Button cmdExit;
        private System.Windows.Forms.TextBox txtAgree;
        private System.Windows.Forms.Button cmdOKButton;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.RichTextBox rtfWelcomeText;
        private System.Windows.Forms.Button codebutton;
        private System.Windows.Forms.WebBrowser WebBrowserDisplay;
    }
}
