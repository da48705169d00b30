/*
 * Prompts for a course identifier when it could not be loaded automatically, and reports the
 * outcome through public fields instead of a return value. Start fills the prompt from
 * SessionSettings.SchoolSettings. Accept stores the trimmed text and Cancel records cancellation,
 * and both hide the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorreLia.Models;

namespace DorreLia.UserControls
{
    /// <summary>
    /// Summary description for ucInputCourseID.
    /// </summary>
    public class ucInputCourseID : UserControl
    {
        /// <summary>
        /// Holds the trimmed text only after Accept. Cancel leaves it at its earlier value, which
        /// is null if Accept never ran.
        /// </summary>
        public string inputCourseID;
        /// <summary>
        /// Set only by Accept, so after Cancel it stays false while Canceled is true.
        /// </summary>
        public bool exited = false;
        public bool Canceled = false;
        private Button cmdCancel;
        private Button cmdAccept;
        private Label lblTitle;
        private TextBox txtClassNumber;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public ucInputCourseID()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
        }

        private void cmdAccept_Click(object eventSender,EventArgs eventArgs)
        {
            // Trimming means an all-space entry is stored as an empty string; no format or length
            // check is made.
            inputCourseID = txtClassNumber.Text.Trim();
            exited = true;
            Canceled = false;
            Visible = false;
        }

        /// <summary>
        /// Call before showing the control so that the label and Text use the school's course
        /// label.
        /// </summary>
        public void Start()
        {
            if (SystemInformation.HighContrast)
            {
                BackColor = SystemColors.Window;
                ForeColor = SystemColors.WindowText;
            }
            lblTitle.Text = "Please input the " + SessionSettings.SchoolSettings.CourseNameLabel;
            BackColor = Color.White;
            Text = SessionSettings.SchoolSettings.CourseNameLabel + " Input";
            // An exact, case-sensitive match on one school name selects a prompt asking for a
            // five-digit Class Number. Every other school gets a message built from
            // CourseNameLabel.
            if (SessionSettings.SchoolSettings.SchoolName== "University of Renteno Law School")
            {
                lblTitle.Text = @"DorreLia was unable to automatically load your school's Class Numbers; please input the FIVE-DIGIT Class Number for this exam:";
            }
            else
            {
                lblTitle.Text = @"DorreLia was unable to automatically load your school's " + SessionSettings.SchoolSettings.CourseNameLabel + @", please input the " + SessionSettings.SchoolSettings.CourseNameLabel + @" for this exam:";

            }
            // Puts the caret in the text box so typing can start at once.
            txtClassNumber.Focus();
        }

        private void cmdCancel_Click(object sender,EventArgs e)
        {
            Canceled = true;
            Visible = false;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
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
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdAccept = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtClassNumber = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(73, 92);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 0;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdAccept
            // 
            this.cmdAccept.Location = new System.Drawing.Point(159, 92);
            this.cmdAccept.Name = "cmdAccept";
            this.cmdAccept.Size = new System.Drawing.Size(75, 23);
            this.cmdAccept.TabIndex = 1;
            this.cmdAccept.Text = "Accept";
            this.cmdAccept.UseVisualStyleBackColor = true;
            this.cmdAccept.Click += new System.EventHandler(this.cmdAccept_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(3, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(307, 39);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "DorreLia was unable to automatically load your school\'s Class Numbers;" +
    " please input the Class Number for this exam:";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtClassNumber
            // 
            this.txtClassNumber.Location = new System.Drawing.Point(73, 55);
            this.txtClassNumber.Name = "txtClassNumber";
            this.txtClassNumber.Size = new System.Drawing.Size(161, 20);
            this.txtClassNumber.TabIndex = 3;
            // 
            // ucInputCourseID
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtClassNumber);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.cmdAccept);
            this.Controls.Add(this.cmdCancel);
            this.Name = "ucInputCourseID";
            this.Size = new System.Drawing.Size(313, 130);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
