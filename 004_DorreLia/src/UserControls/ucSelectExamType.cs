/*
 * A WinForms user control that lets the user choose an exam mode with checkboxes and then hands
 * the choice back through public fields. Its checkboxes and side labels start hidden, so the host
 * calls InitializeDisplay, which applies high-contrast colors, stacks the two book rows and shows
 * them through setDisplay. SetDPISize then lines up the labels with those rows and centers the
 * title and button, so it needs the Top values set earlier. Continue converts the checked box into
 * examType, asks the user to confirm the two unrestricted modes, derives viewExamType, sets exited
 * and hides the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorreLia.UserControls
{
	public class ucSelectExamType : UserControl
	{

		

		
		private CheckBox chkCloseBook;
		private CheckBox chkOpenBook;
		private CheckBox chkNotes;
		private CheckBox chkTakeHome;
		private Button btnContinue;
		private Label lblUnblocked;
		private Label lblBlocked;
		private Label lblTitle;
		/// <summary>
		/// Set to true only when Continue gets a confirmed selection, at the same moment the
		/// control hides itself.
		/// </summary>
		public bool exited = false;
		/// <summary>
		/// Derived from examType on Continue: 1 for closed book, unblocked or any other value, 2
		/// for take-home, 3 for notes.
		/// </summary>
		public int viewExamType = 0;
		/// <summary>
		/// Stays -1 until a checked box is confirmed; then 1 is closed book, 2 unblocked, 3
		/// take-home and 4 notes.
		/// </summary>
		public int examType = -1;
	    private System.ComponentModel.IContainer components = null;
	    public ucSelectExamType()
	    {

			InitializeComponent();

            
	    }

		public void InitializeDisplay()
        {
            // Replaces the fixed white designer colors with the system window colors, but only on
            // the title, the two book checkboxes and the control itself.
            if (SystemInformation.HighContrast)
            {
                chkCloseBook.BackColor = SystemColors.Window;
                chkCloseBook.ForeColor = SystemColors.WindowText;
                lblTitle.BackColor = SystemColors.Window;
                lblTitle.ForeColor = SystemColors.WindowText;
                chkOpenBook.BackColor = SystemColors.Window;
                chkOpenBook.ForeColor = SystemColors.WindowText;

                this.BackColor = SystemColors.Window;
                this.ForeColor = SystemColors.WindowText;
            }
            setDisplay();
        }

		/// <summary>
		/// Reads the Top values that setDisplay assigned, so call it after InitializeDisplay. With
		/// a DPISettings value of 96 the label gaps are (int)(.01*100) = 1 pixel and (int)(.06*100)
		/// = 6 pixels.
		/// </summary>
		public void SetDPISize()
        {
            lblBlocked.Top = (int)(chkCloseBook.Top);
            lblUnblocked.Top = (int)(chkOpenBook.Top);

            // Centers horizontally, e.g. 205/2 - 194/2 = 102 - 97 = 5.
            lblTitle.Left = this.Width / 2 - lblTitle.Width / 2;
            lblBlocked.Left = chkCloseBook.Left + chkCloseBook.Width + (int)(.01M * (DorreLia.Models.SessionSettings.DPISettings + 4));
            lblUnblocked.Left = chkOpenBook.Left + chkOpenBook.Width + (int)(.06M * (DorreLia.Models.SessionSettings.DPISettings + 4));
            btnContinue.Left = this.Width / 2 - btnContinue.Width / 2;
        }

		/// <summary>
		/// Each row sits one increment below the previous one. With a DPISettings value of 96,
		/// yPosition is 39 and yIncrement is 24, giving rows at 39 and 63 and the button at 54 + 48
		/// = 102. Only the two book rows are made visible.
		/// </summary>
		private void setDisplay()
		{
			
			int tempCount = 0;
			int yPosition = (int)(.39M * (DorreLia.Models.SessionSettings.DPISettings + 4));
			int yIncrement = (int)(.24M * (DorreLia.Models.SessionSettings.DPISettings + 4));
			
			chkCloseBook.Top = yPosition + (yIncrement * tempCount);
			chkCloseBook.Visible = true;
			lblBlocked.Visible = true;
			tempCount = tempCount + 1;
			
			chkOpenBook.Top = yPosition + (yIncrement * tempCount);
			chkOpenBook.Visible = true;
			lblUnblocked.Visible = true;
			tempCount = tempCount + 1;
			
			btnContinue.Top = (int)(.54M * (DorreLia.Models.SessionSettings.DPISettings + 4)) + (yIncrement * tempCount);
		}

	    /// <summary>
	    /// MouseDown fires before the box toggles itself, so the clicked box ends up as the only
	    /// checked box among the visible ones. Hidden boxes are skipped.
	    /// </summary>
	    private void chkCloseBook_MouseDown(object eventSender, System.Windows.Forms.MouseEventArgs eventArgs)
        {
            
            if (chkOpenBook.Visible == true)
            {
                chkOpenBook.Checked = false;
            }
            if (chkNotes.Visible == true)
            {
                chkNotes.Checked = false;
            }
            if (chkTakeHome.Visible == true)
            {
                chkTakeHome.Checked = false;
            }
            
        }

		private void chkOpenBook_MouseDown(object eventSender, System.Windows.Forms.MouseEventArgs eventArgs)
        {
            
            if (chkCloseBook.Visible == true)
            {
                chkCloseBook.Checked = false;
            }
            if (chkNotes.Visible == true)
            {
                chkNotes.Checked = false;
            }
            if (chkTakeHome.Visible == true)
            {
                chkTakeHome.Checked = false;
            }
            
        }

		private void chkNotes_MouseDown(object eventSender, System.Windows.Forms.MouseEventArgs eventArgs)
        {
            
            if (chkCloseBook.Visible == true)
            {
                chkCloseBook.Checked = false;
            }
            if (chkOpenBook.Visible == true)
            {
                chkOpenBook.Checked = false;
            }
            if (chkTakeHome.Visible == true)
            {
                chkTakeHome.Checked = false;
            }
            
        }

		private void chkTakeHome_MouseDown(object eventSender, System.Windows.Forms.MouseEventArgs eventArgs)
        {
            
            if (chkCloseBook.Visible == true)
            {
                chkCloseBook.Checked = false;
            }
            if (chkOpenBook.Visible == true)
            {
                chkOpenBook.Checked = false;
            }
            if (chkNotes.Visible == true)
            {
                chkNotes.Checked = false;
            }
            
        }
		
		
		/// <summary>
		/// Checks run in order closed, unblocked, take-home, notes, so the first checked box wins.
		/// It returns false only when the user answers No to a prompt. When nothing is checked it
		/// returns true and examType keeps its previous value.
		/// </summary>
		private bool setExamType()
		{

			if (chkCloseBook.Checked)
			{
				examType = 1;
			}
			else if (chkOpenBook.Checked)
			{
				DialogResult openMessageResult = MessageBox.Show("You have chosen to take your exam in UNBLOCKED mode.  You will be able to access all of your files.  Only choose this option if you are allowed to take the exam in UNBLOCKED mode.  If you are not sure if you are supposed to take an UNBLOCKED exam, ask your exam administrator. Do you want to continue as an UNBLOCKED exam?", "UNBLOCKED", MessageBoxButtons.YesNo);

				if (openMessageResult == DialogResult.No)
				{
					return false; // EXIT THE OPERATION IS NO TO UNBLOCKED EXAM.
				}

				examType = 2;

			}
			else if (chkTakeHome.Checked)
			{
				DialogResult openMessageResult = MessageBox.Show("You have chosen to take your a TAKEHOME exam.  You will be able to access all of your files.  Only choose this option if your exam is a TAKEHOME.  If you are not sure if you are supposed to take an TAKEHOME exam, ask your exam administrator. Do you want to continue as a TAKEHOME exam?", "TAKEHOME", MessageBoxButtons.YesNo);

				if (openMessageResult == DialogResult.No)
				{
					return false;
				}

				examType = 3;

			}
			else if (chkNotes.Checked)
			{
				examType = 4;
			}

			return true;

		}

		protected virtual void btnContinue_Click(object eventSender, System.EventArgs eventArgs)
		{

			// Runs before the empty-selection check, so declining a prompt exits quietly, with no
			// further message.
			if (!setExamType())
			{
				return;
			}

			if (!chkCloseBook.Checked && !chkOpenBook.Checked && !chkTakeHome.Checked && !chkNotes.Checked)
			{
				MessageBox.Show("You must select an exam type.");
				return;
			}
			else
			{

				// Closed book and unblocked both map to view type 1.
				switch (examType)
				{
					case 1: //normal closed book
						viewExamType = 1;
						break;
					case 2: //open book
						viewExamType = 1;
						break;
					case 3: //take home
						viewExamType = 2;
						break;
					case 4://notes
						viewExamType = 3;
						break;
					default:
						viewExamType = 1;
						break;
				}

				exited = true;

				this.Visible = false;

			}

		}

		/// <summary>
		/// Sets the states directly, so no MouseDown handler runs. Clicking the label then acts the
		/// same as choosing the unblocked box.
		/// </summary>
		private void lblUnblocked_Click(object sender, System.EventArgs e)
		{

			if (chkCloseBook.Visible == true)
			{
				chkCloseBook.Checked = false;
			}
			if (chkOpenBook.Visible == true)
			{
				chkOpenBook.Checked = true;
			}
			if (chkTakeHome.Visible == true)
			{
				chkTakeHome.Checked = false;
			}
			if (chkNotes.Visible == true)
			{
				chkNotes.Checked = false;
			}

		}

		private void lblBlocked_Click(object sender, System.EventArgs e)
		{

			if (chkCloseBook.Visible == true)
			{
				chkCloseBook.Checked = true;
			}
			if (chkOpenBook.Visible == true)
			{
				chkOpenBook.Checked = false;
			}
			if (chkTakeHome.Visible == true)
			{
				chkTakeHome.Checked = false;
			}
			if (chkNotes.Visible == true)
			{
				chkNotes.Checked = false;
			}

		}

		private void ucSelectExamType_VisibleChanged(object sender, System.EventArgs e)
		{

		}
		


	    protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
	    }

		/// <summary>
		/// Every checkbox and both side labels start hidden, and only the title is visible until
		/// InitializeDisplay runs.
		/// </summary>
		private void InitializeComponent()
		{
			this.chkCloseBook = new System.Windows.Forms.CheckBox();
			this.chkOpenBook = new System.Windows.Forms.CheckBox();
			this.chkNotes = new System.Windows.Forms.CheckBox();
			this.chkTakeHome = new System.Windows.Forms.CheckBox();
			this.btnContinue = new System.Windows.Forms.Button();
			this.lblUnblocked = new System.Windows.Forms.Label();
			this.lblBlocked = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			//chkCloseBook
			//
			this.chkCloseBook.BackColor = System.Drawing.Color.White;
			this.chkCloseBook.Cursor = System.Windows.Forms.Cursors.Default;
			this.chkCloseBook.Font = new System.Drawing.Font("Arial", 8.75f);
			this.chkCloseBook.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkCloseBook.Location = new System.Drawing.Point(10, 39);
			this.chkCloseBook.Name = "chkCloseBook";
			this.chkCloseBook.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkCloseBook.Size = new System.Drawing.Size(107, 17);
			this.chkCloseBook.TabIndex = 15;
			this.chkCloseBook.Text = "This exam is";
			this.chkCloseBook.UseVisualStyleBackColor = false;
			this.chkCloseBook.Visible = false;
			this.chkCloseBook.MouseDown += this.chkCloseBook_MouseDown;
			//
			//chkOpenBook
			//
			this.chkOpenBook.BackColor = System.Drawing.Color.White;
			this.chkOpenBook.Cursor = System.Windows.Forms.Cursors.Default;
			this.chkOpenBook.Font = new System.Drawing.Font("Arial", 8.75f);
			this.chkOpenBook.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkOpenBook.Location = new System.Drawing.Point(10, 63);
			this.chkOpenBook.Name = "chkOpenBook";
			this.chkOpenBook.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.chkOpenBook.Size = new System.Drawing.Size(103, 17);
			this.chkOpenBook.TabIndex = 14;
			this.chkOpenBook.Text = "This exam is";
			this.chkOpenBook.UseVisualStyleBackColor = false;
			this.chkOpenBook.Visible = false;
			this.chkOpenBook.MouseDown += this.chkOpenBook_MouseDown;
			//
			//chkNotes
			//
			this.chkNotes.AutoSize = true;
			this.chkNotes.BackColor = System.Drawing.Color.White;
			this.chkNotes.Location = new System.Drawing.Point(10, 87);
			this.chkNotes.Name = "chkNotes";
			this.chkNotes.Size = new System.Drawing.Size(97, 17);
			this.chkNotes.TabIndex = 19;
			this.chkNotes.Text = "Secured Notes";
			this.chkNotes.UseVisualStyleBackColor = false;
			this.chkNotes.Visible = false;
			this.chkNotes.MouseDown += this.chkNotes_MouseDown;
			//
			//chkTakeHome
			//
			this.chkTakeHome.AutoSize = true;
			this.chkTakeHome.BackColor = System.Drawing.Color.White;
			this.chkTakeHome.Location = new System.Drawing.Point(10, 110);
			this.chkTakeHome.Name = "chkTakeHome";
			this.chkTakeHome.Size = new System.Drawing.Size(111, 17);
			this.chkTakeHome.TabIndex = 20;
			this.chkTakeHome.Text = "Take Home Exam";
			this.chkTakeHome.UseVisualStyleBackColor = false;
			this.chkTakeHome.Visible = false;
			this.chkTakeHome.MouseDown += this.chkTakeHome_MouseDown;
			//
			//btnContinue
			//
			this.btnContinue.BackColor = System.Drawing.SystemColors.Control;
			this.btnContinue.Cursor = System.Windows.Forms.Cursors.Default;
			this.btnContinue.Font = new System.Drawing.Font("Arial", 8f);
			this.btnContinue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnContinue.Location = new System.Drawing.Point(44, 156);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.btnContinue.Size = new System.Drawing.Size(114, 35);
			this.btnContinue.TabIndex = 13;
			this.btnContinue.Text = "Continue";
			this.btnContinue.UseVisualStyleBackColor = false;
			this.btnContinue.Click += this.btnContinue_Click;
			//
			//lblUnblocked
			//
			this.lblUnblocked.AutoSize = true;
			this.lblUnblocked.BackColor = System.Drawing.Color.White;
			this.lblUnblocked.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblUnblocked.Font = new System.Drawing.Font("Arial", 8.75f);
			this.lblUnblocked.ForeColor = System.Drawing.Color.Green;
			this.lblUnblocked.Location = new System.Drawing.Point(107, 64);
			this.lblUnblocked.Name = "lblUnblocked";
			this.lblUnblocked.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblUnblocked.Size = new System.Drawing.Size(83, 15);
			this.lblUnblocked.TabIndex = 16;
			this.lblUnblocked.Text = "UNBLOCKED";
			this.lblUnblocked.Visible = false;
			this.lblUnblocked.Click += this.lblUnblocked_Click;
			//
			//lblBlocked
			//
			this.lblBlocked.AutoSize = true;
			this.lblBlocked.BackColor = System.Drawing.Color.White;
			this.lblBlocked.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblBlocked.Font = new System.Drawing.Font("Arial", 8.75f);
			this.lblBlocked.ForeColor = System.Drawing.Color.Red;
			this.lblBlocked.Location = new System.Drawing.Point(107, 40);
			this.lblBlocked.Name = "lblBlocked";
			this.lblBlocked.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblBlocked.Size = new System.Drawing.Size(65, 15);
			this.lblBlocked.TabIndex = 17;
			this.lblBlocked.Text = "BLOCKED";
			this.lblBlocked.Visible = false;
			this.lblBlocked.Click += this.lblBlocked_Click;
			//
			//lblTitle
			//
			this.lblTitle.BackColor = System.Drawing.Color.White;
			this.lblTitle.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblTitle.Font = new System.Drawing.Font("Arial", 8.75f);
			this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblTitle.Location = new System.Drawing.Point(6, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.lblTitle.Size = new System.Drawing.Size(194, 17);
			this.lblTitle.TabIndex = 18;
			this.lblTitle.Text = "Please choose from the following:";
			//
			//ucSelectExamType
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblBlocked);
			this.Controls.Add(this.lblUnblocked);
			this.Controls.Add(this.btnContinue);
			this.Controls.Add(this.chkTakeHome);
			this.Controls.Add(this.chkNotes);
			this.Controls.Add(this.chkOpenBook);
			this.Controls.Add(this.chkCloseBook);
			this.Name = "ucSelectExamType";
			this.Size = new System.Drawing.Size(205, 229);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}

}
