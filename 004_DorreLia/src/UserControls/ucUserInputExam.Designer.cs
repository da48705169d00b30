namespace DorreLia.UserControls
{
    public partial class ucUserInputExam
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

        #region Component_Designer_generated_code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblExamPermit2 = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblNumberOfSections = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblTesting = new System.Windows.Forms.Label();
            this.lblSpacesExamID = new System.Windows.Forms.Label();
            this.lblExamType = new System.Windows.Forms.Label();
            this.lblRemoveableDrive = new System.Windows.Forms.Label();
            this.lblClassNumber = new System.Windows.Forms.Label();
            this.lblstart = new System.Windows.Forms.Label();
            this.lblProfessorName = new System.Windows.Forms.Label();
            this.txtNumberOfMultiChoice = new System.Windows.Forms.TextBox();
            this.cmbClassNumber = new System.Windows.Forms.ComboBox();
            this.txtNumberOfQuestions = new System.Windows.Forms.TextBox();
            this.txtNameField = new System.Windows.Forms.TextBox();
            this.cmbDriveBox = new System.Windows.Forms.ComboBox();
            this.txtAnonymousNumber = new System.Windows.Forms.TextBox();
            this.txtClassNumber = new System.Windows.Forms.TextBox();
            this.txtProfName = new System.Windows.Forms.TextBox();
            this.txtClassName = new System.Windows.Forms.TextBox();
            this.btnStartExam = new System.Windows.Forms.Button();
            this.lblMultiChoice = new System.Windows.Forms.Label();
            this.lblNumberOfSections2 = new System.Windows.Forms.Label();
            this.lblClassName = new System.Windows.Forms.Label();
            this.lblExamPermit = new System.Windows.Forms.Label();
            this.cmdAddClass = new System.Windows.Forms.Button();
            this.DueDateLabel = new System.Windows.Forms.Label();
            this.labelExamAvailable = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.examPasswordText = new System.Windows.Forms.TextBox();
            this.lblEnterPassword = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblExamPermit2
            // 
            this.lblExamPermit2.AutoSize = true;
            this.lblExamPermit2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblExamPermit2.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblExamPermit2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblExamPermit2.Location = new System.Drawing.Point(9, 89);
            this.lblExamPermit2.Name = "lblExamPermit2";
            this.lblExamPermit2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblExamPermit2.Size = new System.Drawing.Size(0, 13);
            this.lblExamPermit2.TabIndex = 85;
            this.lblExamPermit2.Visible = false;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTitle.Location = new System.Drawing.Point(55, 2);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTitle.Size = new System.Drawing.Size(196, 13);
            this.lblTitle.TabIndex = 83;
            this.lblTitle.Text = "Please provide the following information:";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNumberOfSections
            // 
            this.lblNumberOfSections.AutoSize = true;
            this.lblNumberOfSections.BackColor = System.Drawing.Color.Transparent;
            this.lblNumberOfSections.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblNumberOfSections.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNumberOfSections.Location = new System.Drawing.Point(13, 205);
            this.lblNumberOfSections.Name = "lblNumberOfSections";
            this.lblNumberOfSections.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblNumberOfSections.Size = new System.Drawing.Size(130, 13);
            this.lblNumberOfSections.TabIndex = 82;
            this.lblNumberOfSections.Text = "Number of EBB  Sections:";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblName.Location = new System.Drawing.Point(9, 44);
            this.lblName.Name = "lblName";
            this.lblName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblName.Size = new System.Drawing.Size(0, 13);
            this.lblName.TabIndex = 81;
            // 
            // lblTesting
            // 
            this.lblTesting.AutoSize = true;
            this.lblTesting.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblTesting.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblTesting.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTesting.Location = new System.Drawing.Point(33, 16);
            this.lblTesting.Name = "lblTesting";
            this.lblTesting.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblTesting.Size = new System.Drawing.Size(0, 13);
            this.lblTesting.TabIndex = 80;
            // 
            // lblSpacesExamID
            // 
            this.lblSpacesExamID.AutoSize = true;
            this.lblSpacesExamID.BackColor = System.Drawing.Color.Transparent;
            this.lblSpacesExamID.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSpacesExamID.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSpacesExamID.Location = new System.Drawing.Point(319, 106);
            this.lblSpacesExamID.Name = "lblSpacesExamID";
            this.lblSpacesExamID.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblSpacesExamID.Size = new System.Drawing.Size(62, 13);
            this.lblSpacesExamID.TabIndex = 79;
            this.lblSpacesExamID.Text = "(no spaces)";
            // 
            // lblExamType
            // 
            this.lblExamType.BackColor = System.Drawing.Color.White;
            this.lblExamType.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblExamType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblExamType.Location = new System.Drawing.Point(136, 23);
            this.lblExamType.Name = "lblExamType";
            this.lblExamType.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblExamType.Size = new System.Drawing.Size(0, 13);
            this.lblExamType.TabIndex = 77;
            this.lblExamType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRemoveableDrive
            // 
            this.lblRemoveableDrive.AutoSize = true;
            this.lblRemoveableDrive.BackColor = System.Drawing.Color.Transparent;
            this.lblRemoveableDrive.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblRemoveableDrive.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lblRemoveableDrive.Location = new System.Drawing.Point(13, 261);
            this.lblRemoveableDrive.Name = "lblRemoveableDrive";
            this.lblRemoveableDrive.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblRemoveableDrive.Size = new System.Drawing.Size(149, 13);
            this.lblRemoveableDrive.TabIndex = 76;
            this.lblRemoveableDrive.Text = "Select Drive to Save Exam to:";
            // 
            // lblClassNumber
            // 
            this.lblClassNumber.AutoSize = true;
            this.lblClassNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblClassNumber.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblClassNumber.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblClassNumber.Location = new System.Drawing.Point(9, 73);
            this.lblClassNumber.Name = "lblClassNumber";
            this.lblClassNumber.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblClassNumber.Size = new System.Drawing.Size(0, 13);
            this.lblClassNumber.TabIndex = 75;
            // 
            // lblstart
            // 
            this.lblstart.BackColor = System.Drawing.Color.Transparent;
            this.lblstart.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblstart.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblstart.Location = new System.Drawing.Point(9, 355);
            this.lblstart.Name = "lblstart";
            this.lblstart.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblstart.Size = new System.Drawing.Size(379, 13);
            this.lblstart.TabIndex = 74;
            this.lblstart.Text = "Click \'Start Exam\' on Proctor\'s Instruction";
            this.lblstart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblProfessorName
            // 
            this.lblProfessorName.AutoSize = true;
            this.lblProfessorName.BackColor = System.Drawing.Color.Transparent;
            this.lblProfessorName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblProfessorName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblProfessorName.Location = new System.Drawing.Point(9, 168);
            this.lblProfessorName.Name = "lblProfessorName";
            this.lblProfessorName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblProfessorName.Size = new System.Drawing.Size(0, 13);
            this.lblProfessorName.TabIndex = 73;
            // 
            // txtNumberOfMultiChoice
            // 
            this.txtNumberOfMultiChoice.AcceptsReturn = true;
            this.txtNumberOfMultiChoice.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumberOfMultiChoice.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtNumberOfMultiChoice.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNumberOfMultiChoice.Location = new System.Drawing.Point(266, 227);
            this.txtNumberOfMultiChoice.MaximumSize = new System.Drawing.Size(160, 20);
            this.txtNumberOfMultiChoice.MaxLength = 3;
            this.txtNumberOfMultiChoice.Name = "txtNumberOfMultiChoice";
            this.txtNumberOfMultiChoice.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNumberOfMultiChoice.Size = new System.Drawing.Size(47, 20);
            this.txtNumberOfMultiChoice.TabIndex = 8;
            this.txtNumberOfMultiChoice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumberOfMultiChoice_KeyDown);
            // 
            // cmbClassNumber
            // 
            this.cmbClassNumber.BackColor = System.Drawing.SystemColors.Window;
            this.cmbClassNumber.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbClassNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClassNumber.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbClassNumber.Location = new System.Drawing.Point(153, 71);
            this.cmbClassNumber.MaximumSize = new System.Drawing.Size(160, 0);
            this.cmbClassNumber.Name = "cmbClassNumber";
            this.cmbClassNumber.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbClassNumber.Size = new System.Drawing.Size(160, 21);
            this.cmbClassNumber.TabIndex = 3;
            this.cmbClassNumber.Visible = false;
            this.cmbClassNumber.SelectedIndexChanged += new System.EventHandler(this.cmbClassNumber_SelectedIndexChanged);
            // 
            // txtNumberOfQuestions
            // 
            this.txtNumberOfQuestions.AcceptsReturn = true;
            this.txtNumberOfQuestions.BackColor = System.Drawing.SystemColors.Window;
            this.txtNumberOfQuestions.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtNumberOfQuestions.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNumberOfQuestions.Location = new System.Drawing.Point(266, 201);
            this.txtNumberOfQuestions.MaximumSize = new System.Drawing.Size(160, 20);
            this.txtNumberOfQuestions.MaxLength = 2;
            this.txtNumberOfQuestions.Name = "txtNumberOfQuestions";
            this.txtNumberOfQuestions.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNumberOfQuestions.Size = new System.Drawing.Size(47, 20);
            this.txtNumberOfQuestions.TabIndex = 7;
            this.txtNumberOfQuestions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumberOfQuestions_KeyDown);
            // 
            // txtNameField
            // 
            this.txtNameField.AcceptsReturn = true;
            this.txtNameField.BackColor = System.Drawing.SystemColors.Window;
            this.txtNameField.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtNameField.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtNameField.Location = new System.Drawing.Point(153, 42);
            this.txtNameField.MaximumSize = new System.Drawing.Size(160, 20);
            this.txtNameField.MaxLength = 200;
            this.txtNameField.Name = "txtNameField";
            this.txtNameField.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNameField.Size = new System.Drawing.Size(160, 20);
            this.txtNameField.TabIndex = 1;
            // 
            // cmbDriveBox
            // 
            this.cmbDriveBox.BackColor = System.Drawing.SystemColors.Window;
            this.cmbDriveBox.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmbDriveBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cmbDriveBox.Location = new System.Drawing.Point(263, 258);
            this.cmbDriveBox.Name = "cmbDriveBox";
            this.cmbDriveBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmbDriveBox.Size = new System.Drawing.Size(50, 21);
            this.cmbDriveBox.TabIndex = 9;
            // 
            // txtAnonymousNumber
            // 
            this.txtAnonymousNumber.AcceptsReturn = true;
            this.txtAnonymousNumber.BackColor = System.Drawing.SystemColors.Window;
            this.txtAnonymousNumber.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtAnonymousNumber.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtAnonymousNumber.Location = new System.Drawing.Point(153, 103);
            this.txtAnonymousNumber.MaximumSize = new System.Drawing.Size(160, 20);
            this.txtAnonymousNumber.MaxLength = 21;
            this.txtAnonymousNumber.Name = "txtAnonymousNumber";
            this.txtAnonymousNumber.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtAnonymousNumber.Size = new System.Drawing.Size(160, 20);
            this.txtAnonymousNumber.TabIndex = 2;
            this.txtAnonymousNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtExamPermit_KeyDown);
            this.txtAnonymousNumber.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAnonymousNumber_KeyUp);
            // 
            // txtClassNumber
            // 
            this.txtClassNumber.AcceptsReturn = true;
            this.txtClassNumber.BackColor = System.Drawing.Color.White;
            this.txtClassNumber.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtClassNumber.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtClassNumber.Location = new System.Drawing.Point(153, 103);
            this.txtClassNumber.MaxLength = 70;
            this.txtClassNumber.Name = "txtClassNumber";
            this.txtClassNumber.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtClassNumber.Size = new System.Drawing.Size(160, 20);
            this.txtClassNumber.TabIndex = 3;
            this.txtClassNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtClassNumber_KeyDown);
            // 
            // txtProfName
            // 
            this.txtProfName.AcceptsReturn = true;
            this.txtProfName.BackColor = System.Drawing.SystemColors.Window;
            this.txtProfName.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtProfName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtProfName.Location = new System.Drawing.Point(153, 166);
            this.txtProfName.MaximumSize = new System.Drawing.Size(160, 20);
            this.txtProfName.MaxLength = 35;
            this.txtProfName.Name = "txtProfName";
            this.txtProfName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtProfName.Size = new System.Drawing.Size(160, 20);
            this.txtProfName.TabIndex = 5;
            // 
            // txtClassName
            // 
            this.txtClassName.AcceptsReturn = true;
            this.txtClassName.BackColor = System.Drawing.SystemColors.Window;
            this.txtClassName.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtClassName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtClassName.Location = new System.Drawing.Point(153, 136);
            this.txtClassName.MaximumSize = new System.Drawing.Size(160, 20);
            this.txtClassName.MaxLength = 35;
            this.txtClassName.Name = "txtClassName";
            this.txtClassName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtClassName.Size = new System.Drawing.Size(160, 20);
            this.txtClassName.TabIndex = 6;
            // 
            // btnStartExam
            // 
            this.btnStartExam.BackColor = System.Drawing.SystemColors.Control;
            this.btnStartExam.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnStartExam.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnStartExam.Location = new System.Drawing.Point(162, 297);
            this.btnStartExam.Name = "btnStartExam";
            this.btnStartExam.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnStartExam.Size = new System.Drawing.Size(89, 33);
            this.btnStartExam.TabIndex = 10;
            this.btnStartExam.Text = "Start Exam";
            this.btnStartExam.UseVisualStyleBackColor = false;
            this.btnStartExam.Click += new System.EventHandler(this.btnStartExam_Click);
            // 
            // lblMultiChoice
            // 
            this.lblMultiChoice.AutoSize = true;
            this.lblMultiChoice.BackColor = System.Drawing.Color.Transparent;
            this.lblMultiChoice.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblMultiChoice.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMultiChoice.Location = new System.Drawing.Point(13, 233);
            this.lblMultiChoice.Name = "lblMultiChoice";
            this.lblMultiChoice.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblMultiChoice.Size = new System.Drawing.Size(184, 13);
            this.lblMultiChoice.TabIndex = 87;
            this.lblMultiChoice.Text = "Number of Multiple Choice Questions:";
            // 
            // lblNumberOfSections2
            // 
            this.lblNumberOfSections2.AutoSize = true;
            this.lblNumberOfSections2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.lblNumberOfSections2.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblNumberOfSections2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNumberOfSections2.Location = new System.Drawing.Point(33, 298);
            this.lblNumberOfSections2.Name = "lblNumberOfSections2";
            this.lblNumberOfSections2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblNumberOfSections2.Size = new System.Drawing.Size(0, 13);
            this.lblNumberOfSections2.TabIndex = 86;
            this.lblNumberOfSections2.Visible = false;
            // 
            // lblClassName
            // 
            this.lblClassName.AutoSize = true;
            this.lblClassName.BackColor = System.Drawing.Color.Transparent;
            this.lblClassName.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblClassName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblClassName.Location = new System.Drawing.Point(9, 138);
            this.lblClassName.Name = "lblClassName";
            this.lblClassName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblClassName.Size = new System.Drawing.Size(0, 13);
            this.lblClassName.TabIndex = 72;
            // 
            // lblExamPermit
            // 
            this.lblExamPermit.AutoSize = true;
            this.lblExamPermit.BackColor = System.Drawing.Color.Transparent;
            this.lblExamPermit.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblExamPermit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblExamPermit.Location = new System.Drawing.Point(9, 105);
            this.lblExamPermit.Name = "lblExamPermit";
            this.lblExamPermit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblExamPermit.Size = new System.Drawing.Size(0, 13);
            this.lblExamPermit.TabIndex = 71;
            // 
            // cmdAddClass
            // 
            this.cmdAddClass.Location = new System.Drawing.Point(319, 73);
            this.cmdAddClass.Name = "cmdAddClass";
            this.cmdAddClass.Size = new System.Drawing.Size(58, 22);
            this.cmdAddClass.TabIndex = 4;
            this.cmdAddClass.Text = "Add";
            this.cmdAddClass.UseVisualStyleBackColor = true;
            this.cmdAddClass.Visible = false;
            this.cmdAddClass.Click += new System.EventHandler(this.cmdAddClass_Click);
            // 
            // DueDateLabel
            // 
            this.DueDateLabel.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.DueDateLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.DueDateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DueDateLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.DueDateLabel.Location = new System.Drawing.Point(-3, 44);
            this.DueDateLabel.Name = "DueDateLabel";
            this.DueDateLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DueDateLabel.Size = new System.Drawing.Size(388, 28);
            this.DueDateLabel.TabIndex = 122;
            this.DueDateLabel.Text = "This is a timed take home exam.  The exam is do X:XX hour(s) from checkout or DUE-" +
    "DATE at DUE-TIME, which ever comes first.";
            this.DueDateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.DueDateLabel.Visible = false;
            // 
            // labelExamAvailable
            // 
            this.labelExamAvailable.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.labelExamAvailable.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelExamAvailable.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelExamAvailable.Location = new System.Drawing.Point(-334, 29);
            this.labelExamAvailable.Name = "labelExamAvailable";
            this.labelExamAvailable.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelExamAvailable.Size = new System.Drawing.Size(391, 13);
            this.labelExamAvailable.TabIndex = 121;
            this.labelExamAvailable.Text = "This exam is\\will be available at: ";
            this.labelExamAvailable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelExamAvailable.Visible = false;
            // 
            // examPasswordText
            // 
            this.examPasswordText.Location = new System.Drawing.Point(153, 258);
            this.examPasswordText.MaximumSize = new System.Drawing.Size(160, 20);
            this.examPasswordText.Name = "examPasswordText";
            this.examPasswordText.Size = new System.Drawing.Size(160, 20);
            this.examPasswordText.TabIndex = 125;
            this.examPasswordText.Visible = false;
            // 
            // lblEnterPassword
            // 
            this.lblEnterPassword.AutoSize = true;
            this.lblEnterPassword.Location = new System.Drawing.Point(16, 167);
            this.lblEnterPassword.Name = "lblEnterPassword";
            this.lblEnterPassword.Size = new System.Drawing.Size(84, 13);
            this.lblEnterPassword.TabIndex = 126;
            this.lblEnterPassword.Text = "Enter Password:";
            this.lblEnterPassword.Visible = false;
            // 
            // ucUserInputExam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblEnterPassword);
            this.Controls.Add(this.examPasswordText);
            this.Controls.Add(this.lblRemoveableDrive);
            this.Controls.Add(this.DueDateLabel);
            this.Controls.Add(this.labelExamAvailable);
            this.Controls.Add(this.cmdAddClass);
            this.Controls.Add(this.lblExamPermit2);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblNumberOfSections);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblTesting);
            this.Controls.Add(this.lblSpacesExamID);
            this.Controls.Add(this.lblExamType);
            this.Controls.Add(this.lblClassNumber);
            this.Controls.Add(this.lblstart);
            this.Controls.Add(this.lblProfessorName);
            this.Controls.Add(this.txtNumberOfMultiChoice);
            this.Controls.Add(this.cmbClassNumber);
            this.Controls.Add(this.txtNumberOfQuestions);
            this.Controls.Add(this.txtNameField);
            this.Controls.Add(this.cmbDriveBox);
            this.Controls.Add(this.txtAnonymousNumber);
            this.Controls.Add(this.txtClassNumber);
            this.Controls.Add(this.txtProfName);
            this.Controls.Add(this.txtClassName);
            this.Controls.Add(this.btnStartExam);
            this.Controls.Add(this.lblMultiChoice);
            this.Controls.Add(this.lblNumberOfSections2);
            this.Controls.Add(this.lblClassName);
            this.Controls.Add(this.lblExamPermit);
            this.Name = "ucUserInputExam";
            this.Size = new System.Drawing.Size(391, 378);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label lblExamPermit2;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblNumberOfSections;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblTesting;
        private System.Windows.Forms.Label lblSpacesExamID;
        private System.Windows.Forms.Label lblExamType;
        private System.Windows.Forms.Label lblRemoveableDrive;
        private System.Windows.Forms.Label lblClassNumber;
        private System.Windows.Forms.Label lblstart;
        private System.Windows.Forms.Label lblProfessorName;
        private System.Windows.Forms.TextBox txtNumberOfMultiChoice;
        private System.Windows.Forms.ComboBox cmbClassNumber;
        private System.Windows.Forms.TextBox txtNumberOfQuestions;
        private System.Windows.Forms.TextBox txtNameField;
        private System.Windows.Forms.ComboBox cmbDriveBox;
        private System.Windows.Forms.TextBox txtAnonymousNumber;
        private System.Windows.Forms.TextBox txtClassNumber;
        private System.Windows.Forms.TextBox txtProfName;
        private System.Windows.Forms.TextBox txtClassName;
        private System.Windows.Forms.Button btnStartExam;
        private System.Windows.Forms.Label lblMultiChoice;
        private System.Windows.Forms.Label lblNumberOfSections2;
        private System.Windows.Forms.Label lblClassName;
        private System.Windows.Forms.Label lblExamPermit;
        private System.Windows.Forms.Button cmdAddClass;
        private System.Windows.Forms.Label DueDateLabel;
        private System.Windows.Forms.Label labelExamAvailable;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.TextBox examPasswordText;
        private System.Windows.Forms.Label lblEnterPassword;
    }
}
