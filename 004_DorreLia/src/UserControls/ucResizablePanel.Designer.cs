namespace DorreLia.UserControls
{
    partial class ucResizablePanel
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucResizablePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.Name = "ucResizablePanel";
            this.Size = new System.Drawing.Size(285, 238);
            this.VisibleChanged += new System.EventHandler(this.ucResizablePanel_VisibleChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ucResizablePanel_MouseDown);
            this.MouseEnter += new System.EventHandler(this.ucResizablePanel_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.ucResizablePanel_MouseLeave);
            this.MouseHover += new System.EventHandler(this.ucResizablePanel_MouseHover);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ucResizablePanel_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ucResizablePanel_MouseUp);
            this.Resize += new System.EventHandler(this.ucResizablePanel_Resize);
            this.ResumeLayout(false);
        }
    }
}
