using System.Windows.Forms;
namespace DorreLia.UserControls
{
    partial class ucDownloadExams : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnGetExams = new System.Windows.Forms.Button();
            this.UsernameText = new System.Windows.Forms.TextBox();
            this.PasswordText = new System.Windows.Forms.TextBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnSkip = new System.Windows.Forms.Button();
            this.SelectSemester = new System.Windows.Forms.ComboBox();
            this.SelectSemesterLabel = new System.Windows.Forms.Label();
            this.SelectExamTypeLabel = new System.Windows.Forms.Label();
            this.SelectExamType = new System.Windows.Forms.ComboBox();
            this.EmailLabel = new System.Windows.Forms.Label();
            this.EmailText = new System.Windows.Forms.TextBox();
            this.EmailDomainLabel = new System.Windows.Forms.Label();
            this.lblError = new System.Windows.Forms.Label();
            this.noExamsLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(26, 210);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnGetExams
            // 
            this.btnGetExams.Location = new System.Drawing.Point(178, 210);
            this.btnGetExams.Name = "btnGetExams";
            this.btnGetExams.Size = new System.Drawing.Size(75, 23);
            this.btnGetExams.TabIndex = 5;
            this.btnGetExams.Text = "Get Exams";
            this.btnGetExams.UseVisualStyleBackColor = true;
            this.btnGetExams.Click += new System.EventHandler(this.btnGetExams_Click);
            // 
            // UsernameText
            // 
            this.UsernameText.Location = new System.Drawing.Point(159, 110);
            this.UsernameText.Name = "UsernameText";
            this.UsernameText.Size = new System.Drawing.Size(173, 20);
            this.UsernameText.TabIndex = 2;
            // 
            // PasswordText
            // 
            this.PasswordText.Location = new System.Drawing.Point(159, 140);
            this.PasswordText.Name = "PasswordText";
            this.PasswordText.Size = new System.Drawing.Size(173, 20);
            this.PasswordText.TabIndex = 3;
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(23, 115);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(55, 13);
            this.lblUsername.TabIndex = 4;
            this.lblUsername.Text = "Username";
            this.lblUsername.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(25, 145);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 5;
            this.lblPassword.Text = "Password";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(31, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(305, 37);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "Please complete the following information and click submit while connected to th" +
    "e internet";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSkip
            // 
            this.btnSkip.Location = new System.Drawing.Point(280, 210);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(75, 23);
            this.btnSkip.TabIndex = 7;
            this.btnSkip.TabStop = false;
            this.btnSkip.Text = "Skip";
            this.btnSkip.UseVisualStyleBackColor = true;
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
            // 
            // SelectSemester
            // 
            this.SelectSemester.FormattingEnabled = true;
            this.SelectSemester.Location = new System.Drawing.Point(159, 80);
            this.SelectSemester.Name = "SelectSemester";
            this.SelectSemester.Size = new System.Drawing.Size(173, 21);
            this.SelectSemester.TabIndex = 1;
            this.SelectSemester.Visible = false;
            // 
            // SelectSemesterLabel
            // 
            this.SelectSemesterLabel.AutoSize = true;
            this.SelectSemesterLabel.Location = new System.Drawing.Point(23, 85);
            this.SelectSemesterLabel.Name = "SelectSemesterLabel";
            this.SelectSemesterLabel.Size = new System.Drawing.Size(54, 13);
            this.SelectSemesterLabel.TabIndex = 9;
            this.SelectSemesterLabel.Text = "Semester:";
            this.SelectSemesterLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.SelectSemesterLabel.Visible = false;
            // 
            // SelectExamTypeLabel
            // 
            this.SelectExamTypeLabel.AutoSize = true;
            this.SelectExamTypeLabel.Location = new System.Drawing.Point(23, 55);
            this.SelectExamTypeLabel.Name = "SelectExamTypeLabel";
            this.SelectExamTypeLabel.Size = new System.Drawing.Size(75, 13);
            this.SelectExamTypeLabel.TabIndex = 11;
            this.SelectExamTypeLabel.Text = "Type of Exam:";
            this.SelectExamTypeLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.SelectExamTypeLabel.Visible = false;
            // 
            // SelectExamType
            // 
            this.SelectExamType.FormattingEnabled = true;
            this.SelectExamType.Location = new System.Drawing.Point(159, 50);
            this.SelectExamType.Name = "SelectExamType";
            this.SelectExamType.Size = new System.Drawing.Size(173, 21);
            this.SelectExamType.TabIndex = 0;
            this.SelectExamType.Visible = false;
            // 
            // EmailLabel
            // 
            this.EmailLabel.AutoSize = true;
            this.EmailLabel.Location = new System.Drawing.Point(25, 175);
            this.EmailLabel.Name = "EmailLabel";
            this.EmailLabel.Size = new System.Drawing.Size(53, 13);
            this.EmailLabel.TabIndex = 12;
            this.EmailLabel.Text = "Password";
            this.EmailLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.EmailLabel.Visible = false;
            // 
            // EmailText
            // 
            this.EmailText.Location = new System.Drawing.Point(159, 170);
            this.EmailText.Name = "EmailText";            
            this.EmailText.PasswordChar = '*';
            this.EmailText.Size = new System.Drawing.Size(91, 20);
            this.EmailText.TabIndex = 4;
            this.EmailText.Visible = false;
            // 
            // EmailDomainLabel
            // 
            this.EmailDomainLabel.AutoSize = true;
            this.EmailDomainLabel.Location = new System.Drawing.Point(256, 175);
            this.EmailDomainLabel.Name = "EmailDomainLabel";
            this.EmailDomainLabel.Size = new System.Drawing.Size(53, 13);
            this.EmailDomainLabel.TabIndex = 14;
            this.EmailDomainLabel.Text = "Password";
            this.EmailDomainLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.EmailDomainLabel.Visible = false;
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(226, 194);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(112, 13);
            this.lblError.TabIndex = 15;
            this.lblError.Text = "Unable to load exams.";
            this.lblError.Visible = false;
            // 
            // noExamsLabel
            // 
            this.noExamsLabel.ForeColor = System.Drawing.Color.DarkRed;
            this.noExamsLabel.Location = new System.Drawing.Point(34, 31);
            this.noExamsLabel.Name = "noExamsLabel";
            this.noExamsLabel.Size = new System.Drawing.Size(305, 17);
            this.noExamsLabel.TabIndex = 16;
            this.noExamsLabel.Text = "No new exams available";
            this.noExamsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.noExamsLabel.Visible = false;
            // 
            // ucDownloadExams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.noExamsLabel);
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.EmailDomainLabel);
            this.Controls.Add(this.EmailText);
            this.Controls.Add(this.EmailLabel);
            this.Controls.Add(this.SelectExamTypeLabel);
            this.Controls.Add(this.SelectExamType);
            this.Controls.Add(this.SelectSemesterLabel);
            this.Controls.Add(this.SelectSemester);
            this.Controls.Add(this.btnSkip);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblUsername);
            this.Controls.Add(this.PasswordText);
            this.Controls.Add(this.UsernameText);
            this.Controls.Add(this.btnGetExams);
            this.Controls.Add(this.btnCancel);
            this.Name = "ucDownloadExams";
            this.Size = new System.Drawing.Size(372, 243);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnGetExams;
        private System.Windows.Forms.TextBox UsernameText;
        private System.Windows.Forms.TextBox PasswordText;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnSkip;
        private System.Windows.Forms.ComboBox SelectSemester;
        private System.Windows.Forms.Label SelectSemesterLabel;
        private System.Windows.Forms.Label SelectExamTypeLabel;
        private System.Windows.Forms.ComboBox SelectExamType;
        private System.Windows.Forms.Label EmailLabel;
        private System.Windows.Forms.TextBox EmailText;
        private System.Windows.Forms.Label EmailDomainLabel;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.Label noExamsLabel;
    }
}
