/*
 * Builds a side pane with two same-sized group boxes of status labels. EssayStatus shows line,
 * page, cursor column, word, selected-word, character and timer readouts. MultiStatus shows
 * last-marked, answered, not-answered, marked and timer readouts, and starts hidden. All labels
 * are public fields, and each value label starts at "0".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorreLia.UserControls
{
	public class ucDockingPane : UserControl
	{
		public Label lblShowSelectedWords;

		public Label lblSelectedWords;

		public Label lblShowCharacterCount;

		public Label lblCharacterCount;

		public Label lblTimeTaken;

		public Label lblWordCount;

		public Label lblCursorColumn;

		public Label lblCursor;

		public GroupBox MultiStatus;

		public Label lblTotalAnswered;

		public Label lblQuestionsAnswered;

		public Label lblSelected;

		public Label lblSelectedQuestion;

		public Label lblMarked;

		public Label lblQuestionsMarked;

		public Label lblNotAnswered;

		public Label lblQuestionsSkipped;

		public Label lblTimerMulti;

		public Label lblTimer2;

		public Label lblPageNumber;

		public Label lblLineNumber;

		public GroupBox EssayStatus;

		public Label lblTimer;

		public Label lblShowWords;

		public Label lblShowPages;

		public Label lblShowLineNumber;

		private IContainer components = null;

		public ucDockingPane()
		{
			InitializeComponent();
			// Moves MultiStatus from (170,14) onto EssayStatus's spot so whichever box is visible
			// sits in the same place.
			MultiStatus.Location = EssayStatus.Location;
		}

		private void ucDockingPane_Resize(object sender, EventArgs e)
		{
			// In high-contrast mode, each resize switches the pane to the system window colors.
			if (SystemInformation.HighContrast)
			{
				base.BackColor = SystemColors.Window;
				base.ForeColor = SystemColors.WindowText;
			}
			// Each box fills the client area less a 1-pixel margin on every side; the default
			// 335x405 pane gives 333x403 boxes at (1,1).
			EssayStatus.SetBounds(1, 1, ClientRectangle.Width - 2, ClientRectangle.Height - 2);
			MultiStatus.SetBounds(1, 1, ClientRectangle.Width - 2, ClientRectangle.Height - 2);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			lblShowSelectedWords = new System.Windows.Forms.Label();
			lblShowWords = new System.Windows.Forms.Label();
			lblSelectedWords = new System.Windows.Forms.Label();
			lblWordCount = new System.Windows.Forms.Label();
			lblShowCharacterCount = new System.Windows.Forms.Label();
			lblCharacterCount = new System.Windows.Forms.Label();
			lblTimer = new System.Windows.Forms.Label();
			lblTimeTaken = new System.Windows.Forms.Label();
			lblCursorColumn = new System.Windows.Forms.Label();
			lblCursor = new System.Windows.Forms.Label();
			lblShowPages = new System.Windows.Forms.Label();
			MultiStatus = new System.Windows.Forms.GroupBox();
			lblTotalAnswered = new System.Windows.Forms.Label();
			lblQuestionsAnswered = new System.Windows.Forms.Label();
			lblSelected = new System.Windows.Forms.Label();
			lblSelectedQuestion = new System.Windows.Forms.Label();
			lblMarked = new System.Windows.Forms.Label();
			lblQuestionsMarked = new System.Windows.Forms.Label();
			lblNotAnswered = new System.Windows.Forms.Label();
			lblQuestionsSkipped = new System.Windows.Forms.Label();
			lblTimerMulti = new System.Windows.Forms.Label();
			lblTimer2 = new System.Windows.Forms.Label();
			lblPageNumber = new System.Windows.Forms.Label();
			lblShowLineNumber = new System.Windows.Forms.Label();
			lblLineNumber = new System.Windows.Forms.Label();
			EssayStatus = new System.Windows.Forms.GroupBox();
			MultiStatus.SuspendLayout();
			EssayStatus.SuspendLayout();
			SuspendLayout();
			lblShowSelectedWords.AutoSize = true;
			lblShowSelectedWords.BackColor = SystemColors.Control;
			lblShowSelectedWords.Cursor = Cursors.Default;
			lblShowSelectedWords.ForeColor = SystemColors.ControlText;
			lblShowSelectedWords.Location = new Point(16, 245);
			lblShowSelectedWords.Name = "lblShowSelectedWords";
			lblShowSelectedWords.RightToLeft = RightToLeft.No;
			lblShowSelectedWords.Size = new Size(13, 13);
			lblShowSelectedWords.TabIndex = 25;
			lblShowSelectedWords.Text = "0";
			lblShowWords.AutoSize = true;
			lblShowWords.BackColor = SystemColors.Control;
			lblShowWords.Cursor = Cursors.Default;
			lblShowWords.ForeColor = SystemColors.ControlText;
			lblShowWords.Location = new Point(16, 193);
			lblShowWords.Name = "lblShowWords";
			lblShowWords.RightToLeft = RightToLeft.No;
			lblShowWords.Size = new Size(13, 13);
			lblShowWords.TabIndex = 8;
			lblShowWords.Text = "0";
			lblSelectedWords.BackColor = SystemColors.Control;
			lblSelectedWords.Cursor = Cursors.Default;
			lblSelectedWords.ForeColor = SystemColors.ControlText;
			lblSelectedWords.Location = new Point(8, 224);
			lblSelectedWords.Name = "lblSelectedWords";
			lblSelectedWords.RightToLeft = RightToLeft.No;
			lblSelectedWords.Size = new Size(153, 17);
			lblSelectedWords.TabIndex = 24;
			lblSelectedWords.Text = "Selected Words Count";
			lblWordCount.AutoSize = true;
			lblWordCount.BackColor = SystemColors.Control;
			lblWordCount.Cursor = Cursors.Default;
			lblWordCount.ForeColor = SystemColors.ControlText;
			lblWordCount.Location = new Point(8, 174);
			lblWordCount.Name = "lblWordCount";
			lblWordCount.RightToLeft = RightToLeft.No;
			lblWordCount.Size = new Size(64, 13);
			lblWordCount.TabIndex = 7;
			lblWordCount.Text = "Word Count";
			lblShowCharacterCount.AutoSize = true;
			lblShowCharacterCount.BackColor = SystemColors.Control;
			lblShowCharacterCount.Cursor = Cursors.Default;
			lblShowCharacterCount.ForeColor = SystemColors.ControlText;
			lblShowCharacterCount.Location = new Point(16, 298);
			lblShowCharacterCount.Name = "lblShowCharacterCount";
			lblShowCharacterCount.RightToLeft = RightToLeft.No;
			lblShowCharacterCount.Size = new Size(13, 13);
			lblShowCharacterCount.TabIndex = 12;
			lblShowCharacterCount.Text = "0";
			lblCharacterCount.AutoSize = true;
			lblCharacterCount.BackColor = SystemColors.Control;
			lblCharacterCount.Cursor = Cursors.Default;
			lblCharacterCount.ForeColor = SystemColors.ControlText;
			lblCharacterCount.Location = new Point(8, 279);
			lblCharacterCount.Name = "lblCharacterCount";
			lblCharacterCount.RightToLeft = RightToLeft.No;
			lblCharacterCount.Size = new Size(84, 13);
			lblCharacterCount.TabIndex = 11;
			lblCharacterCount.Text = "Character Count";
			lblTimer.AutoSize = true;
			lblTimer.BackColor = SystemColors.Control;
			lblTimer.Cursor = Cursors.Default;
			lblTimer.ForeColor = SystemColors.ControlText;
			lblTimer.Location = new Point(16, 353);
			lblTimer.Name = "lblTimer";
			lblTimer.RightToLeft = RightToLeft.No;
			lblTimer.Size = new Size(13, 13);
			lblTimer.TabIndex = 10;
			lblTimer.Text = "0";
			lblTimeTaken.AutoSize = true;
			lblTimeTaken.BackColor = SystemColors.Control;
			lblTimeTaken.Cursor = Cursors.Default;
			lblTimeTaken.ForeColor = SystemColors.ControlText;
			lblTimeTaken.Location = new Point(8, 335);
			lblTimeTaken.Name = "lblTimeTaken";
			lblTimeTaken.RightToLeft = RightToLeft.No;
			lblTimeTaken.Size = new Size(33, 13);
			lblTimeTaken.TabIndex = 9;
			lblTimeTaken.Text = "Timer";
			lblCursorColumn.AutoSize = true;
			lblCursorColumn.BackColor = SystemColors.Control;
			lblCursorColumn.Cursor = Cursors.Default;
			lblCursorColumn.ForeColor = SystemColors.ControlText;
			lblCursorColumn.Location = new Point(16, 140);
			lblCursorColumn.Name = "lblCursorColumn";
			lblCursorColumn.RightToLeft = RightToLeft.No;
			lblCursorColumn.Size = new Size(13, 13);
			lblCursorColumn.TabIndex = 6;
			lblCursorColumn.Text = "0";
			lblCursor.AutoSize = true;
			lblCursor.BackColor = SystemColors.Control;
			lblCursor.Cursor = Cursors.Default;
			lblCursor.ForeColor = SystemColors.ControlText;
			lblCursor.Location = new Point(8, 122);
			lblCursor.Name = "lblCursor";
			lblCursor.RightToLeft = RightToLeft.No;
			lblCursor.Size = new Size(75, 13);
			lblCursor.TabIndex = 5;
			lblCursor.Text = "Cursor Column";
			lblShowPages.AutoSize = true;
			lblShowPages.BackColor = SystemColors.Control;
			lblShowPages.Cursor = Cursors.Default;
			lblShowPages.ForeColor = SystemColors.ControlText;
			lblShowPages.Location = new Point(16, 88);
			lblShowPages.Name = "lblShowPages";
			lblShowPages.RightToLeft = RightToLeft.No;
			lblShowPages.Size = new Size(13, 13);
			lblShowPages.TabIndex = 4;
			lblShowPages.Text = "0";
			MultiStatus.BackColor = SystemColors.Control;
			MultiStatus.Controls.Add(lblTotalAnswered);
			MultiStatus.Controls.Add(lblQuestionsAnswered);
			MultiStatus.Controls.Add(lblSelected);
			MultiStatus.Controls.Add(lblSelectedQuestion);
			MultiStatus.Controls.Add(lblMarked);
			MultiStatus.Controls.Add(lblQuestionsMarked);
			MultiStatus.Controls.Add(lblNotAnswered);
			MultiStatus.Controls.Add(lblQuestionsSkipped);
			MultiStatus.Controls.Add(lblTimerMulti);
			MultiStatus.Controls.Add(lblTimer2);
			MultiStatus.ForeColor = SystemColors.ControlText;
			MultiStatus.Location = new Point(170, 14);
			MultiStatus.Name = "MultiStatus";
			MultiStatus.Padding = new Padding(0);
			MultiStatus.RightToLeft = RightToLeft.No;
			MultiStatus.Size = new Size(153, 375);
			MultiStatus.TabIndex = 15;
			MultiStatus.TabStop = false;
			MultiStatus.Visible = false;
			lblTotalAnswered.AutoSize = true;
			lblTotalAnswered.BackColor = SystemColors.Control;
			lblTotalAnswered.Cursor = Cursors.Default;
			lblTotalAnswered.ForeColor = SystemColors.ControlText;
			lblTotalAnswered.Location = new Point(8, 70);
			lblTotalAnswered.Name = "lblTotalAnswered";
			lblTotalAnswered.RightToLeft = RightToLeft.No;
			lblTotalAnswered.Size = new Size(81, 13);
			lblTotalAnswered.TabIndex = 23;
			lblTotalAnswered.Text = "Total Answered";
			lblQuestionsAnswered.BackColor = SystemColors.Control;
			lblQuestionsAnswered.Cursor = Cursors.Default;
			lblQuestionsAnswered.ForeColor = SystemColors.ControlText;
			lblQuestionsAnswered.Location = new Point(16, 85);
			lblQuestionsAnswered.Name = "lblQuestionsAnswered";
			lblQuestionsAnswered.RightToLeft = RightToLeft.No;
			lblQuestionsAnswered.Size = new Size(134, 50);
			lblQuestionsAnswered.TabIndex = 22;
			lblQuestionsAnswered.Text = "0";
			lblSelected.AutoSize = true;
			lblSelected.BackColor = SystemColors.Control;
			lblSelected.Cursor = Cursors.Default;
			lblSelected.ForeColor = SystemColors.ControlText;
			lblSelected.Location = new Point(8, 15);
			lblSelected.Name = "lblSelected";
			lblSelected.RightToLeft = RightToLeft.No;
			lblSelected.Size = new Size(78, 13);
			lblSelected.TabIndex = 21;
			lblSelected.Text = "Lasted Marked";
			lblSelectedQuestion.AutoSize = true;
			lblSelectedQuestion.BackColor = SystemColors.Control;
			lblSelectedQuestion.Cursor = Cursors.Default;
			lblSelectedQuestion.ForeColor = SystemColors.ControlText;
			lblSelectedQuestion.Location = new Point(16, 30);
			lblSelectedQuestion.Name = "lblSelectedQuestion";
			lblSelectedQuestion.RightToLeft = RightToLeft.No;
			lblSelectedQuestion.Size = new Size(13, 13);
			lblSelectedQuestion.TabIndex = 20;
			lblSelectedQuestion.Text = "0";
			lblMarked.AutoSize = true;
			lblMarked.BackColor = SystemColors.Control;
			lblMarked.Cursor = Cursors.Default;
			lblMarked.ForeColor = SystemColors.ControlText;
			lblMarked.Location = new Point(9, 210);
			lblMarked.Name = "lblMarked";
			lblMarked.RightToLeft = RightToLeft.No;
			lblMarked.Size = new Size(43, 13);
			lblMarked.TabIndex = 19;
			lblMarked.Text = "Marked";
			lblQuestionsMarked.BackColor = SystemColors.Control;
			lblQuestionsMarked.Cursor = Cursors.Default;
			lblQuestionsMarked.ForeColor = SystemColors.ControlText;
			lblQuestionsMarked.Location = new Point(17, 225);
			lblQuestionsMarked.Name = "lblQuestionsMarked";
			lblQuestionsMarked.RightToLeft = RightToLeft.No;
			lblQuestionsMarked.Size = new Size(133, 55);
			lblQuestionsMarked.TabIndex = 18;
			lblQuestionsMarked.Text = "0";
			lblNotAnswered.AutoSize = true;
			lblNotAnswered.BackColor = SystemColors.Control;
			lblNotAnswered.Cursor = Cursors.Default;
			lblNotAnswered.ForeColor = SystemColors.ControlText;
			lblNotAnswered.Location = new Point(9, 140);
			lblNotAnswered.Name = "lblNotAnswered";
			lblNotAnswered.RightToLeft = RightToLeft.No;
			lblNotAnswered.Size = new Size(74, 13);
			lblNotAnswered.TabIndex = 17;
			lblNotAnswered.Text = "Not Answered";
			lblQuestionsSkipped.BackColor = SystemColors.Control;
			lblQuestionsSkipped.Cursor = Cursors.Default;
			lblQuestionsSkipped.ForeColor = SystemColors.ControlText;
			lblQuestionsSkipped.Location = new Point(17, 155);
			lblQuestionsSkipped.Name = "lblQuestionsSkipped";
			lblQuestionsSkipped.RightToLeft = RightToLeft.No;
			lblQuestionsSkipped.Size = new Size(133, 55);
			lblQuestionsSkipped.TabIndex = 16;
			lblQuestionsSkipped.Text = "0";
			lblTimerMulti.AutoSize = true;
			lblTimerMulti.BackColor = SystemColors.Control;
			lblTimerMulti.Cursor = Cursors.Default;
			lblTimerMulti.ForeColor = SystemColors.ControlText;
			lblTimerMulti.Location = new Point(8, 280);
			lblTimerMulti.Name = "lblTimerMulti";
			lblTimerMulti.RightToLeft = RightToLeft.No;
			lblTimerMulti.Size = new Size(33, 13);
			lblTimerMulti.TabIndex = 15;
			lblTimerMulti.Text = "Timer";
			lblTimer2.AutoSize = true;
			lblTimer2.BackColor = SystemColors.Control;
			lblTimer2.Cursor = Cursors.Default;
			lblTimer2.ForeColor = SystemColors.ControlText;
			lblTimer2.Location = new Point(16, 295);
			lblTimer2.Name = "lblTimer2";
			lblTimer2.RightToLeft = RightToLeft.No;
			lblTimer2.Size = new Size(13, 13);
			lblTimer2.TabIndex = 14;
			lblTimer2.Text = "0";
			lblPageNumber.AutoSize = true;
			lblPageNumber.BackColor = SystemColors.Control;
			lblPageNumber.Cursor = Cursors.Default;
			lblPageNumber.ForeColor = SystemColors.ControlText;
			lblPageNumber.Location = new Point(8, 69);
			lblPageNumber.Name = "lblPageNumber";
			lblPageNumber.RightToLeft = RightToLeft.No;
			lblPageNumber.Size = new Size(72, 13);
			lblPageNumber.TabIndex = 3;
			lblPageNumber.Text = "Page Number";
			lblShowLineNumber.AutoSize = true;
			lblShowLineNumber.BackColor = SystemColors.Control;
			lblShowLineNumber.Cursor = Cursors.Default;
			lblShowLineNumber.ForeColor = SystemColors.ControlText;
			lblShowLineNumber.Location = new Point(16, 35);
			lblShowLineNumber.Name = "lblShowLineNumber";
			lblShowLineNumber.RightToLeft = RightToLeft.No;
			lblShowLineNumber.Size = new Size(13, 13);
			lblShowLineNumber.TabIndex = 2;
			lblShowLineNumber.Text = "0";
			lblLineNumber.AutoSize = true;
			lblLineNumber.BackColor = SystemColors.Control;
			lblLineNumber.Cursor = Cursors.Default;
			lblLineNumber.ForeColor = SystemColors.ControlText;
			lblLineNumber.Location = new Point(8, 16);
			lblLineNumber.Name = "lblLineNumber";
			lblLineNumber.RightToLeft = RightToLeft.No;
			lblLineNumber.Size = new Size(58, 13);
			lblLineNumber.TabIndex = 1;
			lblLineNumber.Text = "Line Count";
			EssayStatus.BackColor = SystemColors.Control;
			EssayStatus.Controls.Add(lblShowSelectedWords);
			EssayStatus.Controls.Add(lblSelectedWords);
			EssayStatus.Controls.Add(lblShowCharacterCount);
			EssayStatus.Controls.Add(lblCharacterCount);
			EssayStatus.Controls.Add(lblTimer);
			EssayStatus.Controls.Add(lblTimeTaken);
			EssayStatus.Controls.Add(lblShowWords);
			EssayStatus.Controls.Add(lblWordCount);
			EssayStatus.Controls.Add(lblCursorColumn);
			EssayStatus.Controls.Add(lblCursor);
			EssayStatus.Controls.Add(lblShowPages);
			EssayStatus.Controls.Add(lblPageNumber);
			EssayStatus.Controls.Add(lblShowLineNumber);
			EssayStatus.Controls.Add(lblLineNumber);
			EssayStatus.ForeColor = SystemColors.ControlText;
			EssayStatus.Location = new Point(12, 14);
			EssayStatus.Name = "EssayStatus";
			EssayStatus.Padding = new Padding(0);
			EssayStatus.RightToLeft = RightToLeft.No;
			EssayStatus.Size = new Size(153, 375);
			EssayStatus.TabIndex = 14;
			EssayStatus.TabStop = false;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(MultiStatus);
			Controls.Add(EssayStatus);
			Name = "ucDockingPane";
			Size = new Size(335, 405);
			Resize += ucDockingPane_Resize;
			MultiStatus.ResumeLayout(false);
			MultiStatus.PerformLayout();
			EssayStatus.ResumeLayout(false);
			EssayStatus.PerformLayout();
			ResumeLayout(false);
		}
	}
}
