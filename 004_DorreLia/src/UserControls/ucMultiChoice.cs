/*
 * Shows one multiple choice question as a numbered label above up to five radio button and label
 * pairs, tracks the answer the user picked, and appends each pick, removal and review mark to a
 * key log file. The constructor fills the controls through LoadQuestion and LoadAnswers, and each
 * shown button's Name becomes its answer letter. That Name is the value kept in SelectedValue,
 * written to the log and matched by setValue when a saved answer is restored. Clicks go through
 * SelectRadioButton, which toggles the selection, keeps the selection fields in step and raises
 * MultipleChanged. resizeControl lays everything out top to bottom and sets Height from the
 * running total in multipleChoiceHeight.
 */
namespace DorreLia.UserControls
{
    using DorreLia.Models;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// @class ucMultiChoice
    /// A class to hold the UI elements for multiple choice questions
    /// and handle the UI events
    /// </summary>
    public partial class ucMultiChoice : UserControl
    {
        /// <summary>
        /// The button that holds the current selection, or null when nothing is selected;
        /// SelectRadioButton compares the clicked button's Name with it to decide between selecting
        /// and deselecting.
        /// </summary>
        private RadioButton previousSeletedRadioButton;
        private int pQuestionNumber;
        private int _Id;
        private bool valueSelected;
        /// <summary>
        /// Both colors are Transparent, so a button's back color is the same whether it is being
        /// highlighted or cleared.
        /// </summary>
        private Color selectedColor = Color.Transparent;
        private Color nonselectedColor = Color.Transparent;
        /// <summary>
        /// The control's back color saved just before it turns Coral for review, and restored when
        /// review is unmarked; deselecting an answer while under review stores WhiteSmoke here
        /// instead.
        /// </summary>
        private Color previousColor;
        /// <summary>
        /// The Name (answer letter) of the selected button, or "" when none is selected.
        /// </summary>
        private string pSelectedValue = "";
        private string multipleChoiceKeyLog;
        /// <summary>
        /// When false, SelectRadioButton writes no key log lines; setAnswerAToNothing turns it off
        /// only for the length of its own calls.
        /// </summary>
        private bool logAnsewr = true;
        private int pDPISetting = 0;
        /// <summary>
        /// Running vertical total used both as the next free y position and as the control's
        /// height; it starts at 10, LoadQuestion adds the question label's height, and
        /// resizeControl recomputes it from the top.
        /// </summary>
        public int multipleChoiceHeight = 10;
        
        /// <summary>
        /// A constructor taking the multiple 
        /// choice question and the key logging 
        /// file
        /// </summary>
        /// <remarks>
        /// mChoice is the question with its answers
        /// key logging the full path and name of the key logging file
        /// </remarks> 
        public ucMultiChoice(MultipleChoiceQuestion mChoice,
                                string multipleChoiceKeyLog,
                                int pDIPSetting, 
                                bool useSelectColor)
        {
            //Set the DIP
            pDPISetting = pDIPSetting;

            //Set the key logging file
            this.multipleChoiceKeyLog = multipleChoiceKeyLog;

            // Must run before the fields below are used, because LoadQuestion and LoadAnswers
            // write to the designer's controls.
            InitializeComponent();
            pQuestionNumber = mChoice.Number;
            _Id = mChoice.Id;
            valueSelected = false;
            //Set the UI controls
            LoadQuestion(mChoice);

            //Alternate the background color
            if (pQuestionNumber % 2 == 0)
            {
                // Even question numbers get White and odd ones LightGray, so question 4 is white
                // and question 7 light gray.
                BackColor = Color.White;
            }
            else
            {
                BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Public entry to the same layout pass that runs on SizeChanged, for callers that need the
        /// height recomputed on demand.
        /// </summary>
        public void ResizeControl()
        {
            resizeControl();
        }

        public int MultipleChoiceHeight
        {
            get { return multipleChoiceHeight; }
        }
        /// <summary>
        /// Places the question text at x 20 and y multipleChoiceHeight (10 on the first call), then
        /// hands each answer to LoadAnswers by position.
        /// </summary>
        public void LoadQuestion(MultipleChoiceQuestion mChoice)
        {
            this.LabelQuestionNumber.Left = 20; 

            //Add the question text
            this.LabelQuestionNumber.Text = mChoice.Number.ToString() + ".  " + mChoice.Question;
            // The text reads as the number, a period, two spaces and the question, for example "3.
            // " followed by the question text.
            this.LabelQuestionNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.LabelQuestionNumber.Top = this.multipleChoiceHeight;
            
            this.LabelQuestionNumber.AutoSize = true;

            // A zero width means no width limit, while the 100 pixel height caps how tall the
            // label can grow; resizeControl later replaces this limit with one based on the
            // control's width.
            this.LabelQuestionNumber.MaximumSize = new Size(0, 100);
           
            //Increment the height
            this.multipleChoiceHeight = this.LabelQuestionNumber.Height + this.multipleChoiceHeight;

            // Answer index f goes to slot f + 1, so the first answer fills RadioButton1; answers
            // past the fifth match no case in LoadAnswers and are not shown.
            for (int f = 0; f < mChoice.Answers.Count; f++)
            {
                this.LoadAnswers(mChoice.Answers[f], f + 1);
            }
        }

        /// <summary>
        /// Shows the label and button for slot id only when the answer has text; an empty or null
        /// AnswerText leaves that pair hidden, with its designer Name and its Visible false, so
        /// resizeControl skips it.
        /// </summary>
        public void LoadAnswers(QuestionAnswer answer, int id)
        {
            switch (id)
            {
                //Answer A - Radio Button
                case 1:
                    if (!string.IsNullOrEmpty(answer.AnswerText))
                    {
                        //Answer A label
                        LabelAnswer1.Visible = true;
                        LabelAnswer1.Text = answer.AnswerText;

                        //Numbered label box
                        this.RadioButton1.Text = "";
                        // The button's own text is cleared above, and its Name now carries the
                        // answer letter that selection, logging and setAnswerValue all rely on.
                        this.RadioButton1.Name = answer.Letter;
                        this.RadioButton1.Visible = true;
                        this.RadioButton1.Enabled = true;
                        this.RadioButton1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                        
                    }
                    break;

                //Answer B - Radio Buttton 2
                case 2:
                    if (!string.IsNullOrEmpty(answer.AnswerText))
                    {
                        //Answer B label
                        LabelAnswer2.Visible = true;
                        LabelAnswer2.Text = answer.AnswerText;

                        //Numbered label box
                        this.RadioButton2.Text = "";
                        this.RadioButton2.Name = answer.Letter;
                        this.RadioButton2.Visible = true;
                        this.RadioButton2.Enabled = true;
                        this.RadioButton2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                        
                    }
                    break;

                //Answer C - Radio Button 3
                case 3:
                    if (!string.IsNullOrEmpty(answer.AnswerText))
                    {
                        //Answer C label
                        LabelAnswer3.Visible = true;
                        LabelAnswer3.Text = answer.AnswerText;

                        //Numbered label box
                        this.RadioButton3.Text = "";
                        this.RadioButton3.Name = answer.Letter;
                        this.RadioButton3.Visible = true;
                        this.RadioButton3.Enabled = true;
                        this.RadioButton3.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                        
                    }
                    break;
                //Answer D - RatioButton 4
                case 4:
                    if (!string.IsNullOrEmpty(answer.AnswerText))
                    {
                        //Answer D label
                        LabelAnswer4.Visible = true;
                        LabelAnswer4.Text = answer.AnswerText;

                        //Numbered label box
                        this.RadioButton4.Text = "";
                        this.RadioButton4.Name = answer.Letter;
                        this.RadioButton4.Visible = true;
                        this.RadioButton4.Enabled = true;
                        this.RadioButton4.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                        
                    }
                    break;
                //Answer E - RatioButton 5
                case 5:
                    if (!string.IsNullOrEmpty(answer.AnswerText))
                    {
                        //Answer E label
                        LabelAnswer5.Visible = true;
                        LabelAnswer5.Text = answer.AnswerText;

                        //Numbered label box
                        this.RadioButton5.Text = "";
                        this.RadioButton5.Name = answer.Letter;
                        this.RadioButton5.Visible = true;
                        this.RadioButton5.Enabled = true;
                        this.RadioButton5.Anchor = AnchorStyles.Left | AnchorStyles.Right;
                        
                    }
                    break;
            }
        }

        /// <summary>
        /// A method returning true if the 
        /// question was marked for review 
        /// </summary>
        public bool MarkedForReview 
        {
            get { return MarkForReview.Checked; }
        }

        /// <summary>
        /// 
        /// A method for writing the previous and newly selected answers
        /// with the question number
        /// 
        /// </summary>
        private void writeMultipleChoiceKeyLog(int modifyType, string answer, string removedAnswer)
        {
            //Output = Selection type, question number, answer, removed answer - date and time

            //Selection Types
            //31 - Selecting a new answer, answer = new answer, answer removed if any
            //32 - Removed answer, answer = nothing, answer removed will contain the name of the removed answer
            //33 - Marked for review
            //34 - Unmarked for review

            string lineToFile = (modifyType).ToString() + "," + pQuestionNumber.ToString() + "," + answer + "," + removedAnswer + " -- " + DateTime.Now.ToLongTimeString();

            //Write the current selected value to the file
            using (StreamWriter outfile = new StreamWriter(multipleChoiceKeyLog, true))
            {
                outfile.WriteLine(lineToFile);
            }
        }
       
        /// <summary>
        /// Toggles the answer: clicking the button that is already selected clears the selection,
        /// and clicking any other button moves the selection to it; either way MultipleChanged is
        /// raised once.
        /// </summary>
        private void SelectRadioButton(RadioButton selectedRadioButton, string selectdLabel)
        {
            string previouslySelected = "";
            valueSelected = true;
            if (this.previousSeletedRadioButton != null)
            {
                //Clear the previous selection
                previouslySelected = this.previousSeletedRadioButton.Name;

                // Names are compared rather than references, so a button whose Name matches the
                // stored one counts as a second click on the same answer.
                if (selectedRadioButton.Name == this.previousSeletedRadioButton.Name)
                {
                    // Under review the Coral color stays on screen and WhiteSmoke is stored in
                    // previousColor instead, so unmarking review shows the deselected color.
                    if (!MarkForReview.Checked)
                    {
                        BackColor = Color.WhiteSmoke;
                    }
                    else
                    {
                        this.previousColor = Color.WhiteSmoke;
                    }
                    this.pSelectedValue = "";
                   
                    selectedRadioButton.BackColor = nonselectedColor;
                    valueSelected = false;
               
                    // AutoCheck has already checked the clicked button, so it is unchecked here to
                    // make the second click a real deselect.
                    selectedRadioButton.Checked = false;
                    this.previousSeletedRadioButton = null;
                    this.fireChangeEvent();

                    //Key logging section
                    if (logAnsewr)
                    {
                        // Logged after pSelectedValue was cleared, so the line holds type 32, an
                        // empty answer and the removed letter.
                        writeMultipleChoiceKeyLog(32, this.pSelectedValue, previouslySelected);
                    }

                    return;
                }
                else
                {
                    // The old button loses its highlight before the new one gets it below.
                    this.previousSeletedRadioButton.BackColor = nonselectedColor;
                }
            }

            if (logAnsewr)
            {
                // Type 31 with the new letter and the old one, or "" when none was selected;
                // moving from A to C on question 5 writes "31,5,C,A -- " followed by the time.
                writeMultipleChoiceKeyLog(31, selectedRadioButton.Name, previouslySelected);
            }

            selectedRadioButton.BackColor = selectedColor;
            this.pSelectedValue = selectdLabel;

            // In high contrast mode the old button's ForeColor is set back to WindowText; this
            // must run before previousSeletedRadioButton is replaced on the next line.
            if (SystemInformation.HighContrast)
            {
                if (this.previousSeletedRadioButton != null)
                {
                    this.previousSeletedRadioButton.ForeColor = SystemColors.WindowText;
                }
            }
            this.previousSeletedRadioButton = selectedRadioButton;
            
            fireChangeEvent();
        }

        /// <summary>
        /// Returns the selected answer
        /// </summary>
        public string SelectedValue
        {
            // Empty string when no answer is selected.
            get 
            {
                return this.pSelectedValue;
            }
        }

        /// <summary>
        /// A method returning the 
        /// number of the question
        /// </summary>
        public int QuestionNumber
        {
            get { return this.pQuestionNumber; }
        }

        /// <summary>
        /// The question's Id taken from the model in the constructor, kept apart from the displayed
        /// number.
        /// </summary>
        public int Id
        {
            get { return this._Id; }
        }

        /// <summary>
        /// returns true if a value is selected in
        /// one of the radio buttons
        /// </summary>
        public bool IsValueSelected
        {
            // Set by SelectRadioButton and setAnswerValue, and cleared when the selected answer is
            // clicked again.
            get
            {
                return this.valueSelected;
            }
        }

        /// <summary>
        /// Read in the value 
        /// from the data file
        /// </summary>
        public string setValue
        {
            // Restores a stored answer letter without writing to the key log or raising
            // MultipleChanged.
            set 
            {
                setAnswerValue(value);
            }
        }

        /// <summary>
        /// Checks every button against value; if several share that Name, the last match becomes
        /// previousSeletedRadioButton. Setting Checked also unchecks the other radio buttons in the
        /// control. Highlight colors are left unchanged.
        /// </summary>
        private void setAnswerValue(String value)
        {
            //Radio button 1
            if (this.RadioButton1.Name == value)
            {
                RadioButton1.Checked = true;
                this.previousSeletedRadioButton = RadioButton1;
            }
            
            //Radio button 2
            if (this.RadioButton2.Name == value)
            {
                RadioButton2.Checked = true;
                this.previousSeletedRadioButton = RadioButton2;
            }

            //Radio button 3
            if (this.RadioButton3.Name == value)
            {
                RadioButton3.Checked = true;
                this.previousSeletedRadioButton = RadioButton3;
            }

            //Radio button 4
            if (this.RadioButton4.Name == value)
            {
                RadioButton4.Checked = true;
                this.previousSeletedRadioButton = RadioButton4;
            }

            //Radio button 5
            if (this.RadioButton5.Name == value)
            {
                RadioButton5.Checked = true;
                this.previousSeletedRadioButton = RadioButton5;
            }

            // If no button matched, pSelectedValue and valueSelected stay as they were, unless the
            // earlier selection already carried the same Name.
            if (this.previousSeletedRadioButton != null && this.previousSeletedRadioButton.Name == value)
            {
                this.pSelectedValue = value;
                this.valueSelected = true;
            }
        }

        /// <summary>
        /// While GlobalApplicationSettings.gReenterExam is true, one click is taken without any
        /// selection logic and the flag is reset, so the clicks after it go through
        /// SelectRadioButton as usual.
        /// </summary>
        private void RadioButton2_Click(object sender, EventArgs e)
        {
            if (!GlobalApplicationSettings.gReenterExam)
            {
                this.SelectRadioButton(RadioButton2, this.RadioButton2.Name);
            }
            else
            {
                GlobalApplicationSettings.gReenterExam = false;
            }
        }

        /// <summary>
        /// Same pattern as the other handlers, for answer slot 3.
        /// </summary>
        private void RadioButton3_Click(object sender, EventArgs e)
        {
            if (!GlobalApplicationSettings.gReenterExam)
            {
                this.SelectRadioButton(this.RadioButton3, this.RadioButton3.Name);
            }
            else
            {
                GlobalApplicationSettings.gReenterExam = false;
            }
        }

        private void RadioButton4_Click(object sender, EventArgs e)
        {
            if (!GlobalApplicationSettings.gReenterExam)
            {
                this.SelectRadioButton(this.RadioButton4, this.RadioButton4.Name);
            }
            else
            {
                GlobalApplicationSettings.gReenterExam = false;
            }
        }

        /// <summary>
        /// Same pattern, for answer slot 5.
        /// </summary>
        private void RadioButton5_Click(object sender, EventArgs e)
        {
            if (!GlobalApplicationSettings.gReenterExam)
            {
                this.SelectRadioButton(this.RadioButton5, this.RadioButton5.Name);
            }
            else
            {
                GlobalApplicationSettings.gReenterExam = false;
            }
        }

        /// <summary>
        /// Same pattern, for answer slot 1.
        /// </summary>
        private void RadioButton1_Click(object sender, EventArgs e)
        {
            if (!GlobalApplicationSettings.gReenterExam)
            {
                this.SelectRadioButton(this.RadioButton1, this.RadioButton1.Name);
            }
            else
            {
                GlobalApplicationSettings.gReenterExam = false;
            }
        }

        /// <summary>
        /// Clears any selection without writing log lines. If another button was selected, the
        /// first call moves the selection to RadioButton1; the second call then finds the same Name
        /// and takes the deselect path. The result is pSelectedValue "", valueSelected false,
        /// previousSeletedRadioButton null, and MultipleChanged raised once or twice.
        /// </summary>
        public void setAnswerAToNothing()
        {
            this.logAnsewr = false;
            this.RadioButton1.Checked = true;
            if (this.previousSeletedRadioButton != this.RadioButton1)
                this.SelectRadioButton(this.RadioButton1, this.RadioButton1.Name);
            this.RadioButton1.Checked = false;
            this.SelectRadioButton(this.RadioButton1, this.RadioButton1.Name);
            this.logAnsewr = true;
        }

        /// <summary>
        /// Writes type 33 or 34 whatever logAnsewr holds. Checking saves the current back color and
        /// shows Coral; unchecking restores that saved color.
        /// </summary>
        private void MarkForReview_CheckedChanged(object sender, EventArgs e)
        {
            if (MarkForReview.Checked)
            {
                //Key logging
                writeMultipleChoiceKeyLog(33, "", "");

                //The review color is coral
                this.previousColor = this.BackColor;
                BackColor = Color.Coral;
            }
            else
            {
                //Key logging
                writeMultipleChoiceKeyLog(34, "", "");

                //View the color before coral went there
                BackColor = this.previousColor;
            }
            // Raised so listeners can read MarkedForReview after either change.
            this.fireChangeEvent();
        }

        /// <summary>
        /// Raised after each selection change, deselection and review toggle.
        /// </summary>
        public event EventHandler MultipleChanged;
        private void fireChangeEvent()
        {
            System.EventArgs e = new System.EventArgs();
            // With no subscribers the null conditional skips the call.
            MultipleChanged?.Invoke(this, e);
        }

        private void ucMultiChoice_Load(object sender, EventArgs e)
        {
            // Uses the height built up by LoadQuestion, since the full layout pass runs only on
            // size changes.
            this.Height = this.multipleChoiceHeight;
        }

        //Event to resize the control
        private void resizeControl()
        {
            // Rebuilds the layout from a top margin of 5, stacking each visible pair under the
            // previous one and adding the height of each item.
            this.LabelQuestionNumber.Top = 5;

            this.LabelQuestionNumber.AutoSize = true;

            // The width limit of Width - 40 makes long question text wrap, and the zero height
            // lets the label grow as tall as it needs.
            this.LabelQuestionNumber.MaximumSize = new Size(this.Width - 40, 0);
            //Increment the height
            this.multipleChoiceHeight = this.LabelQuestionNumber.Height + this.LabelQuestionNumber.Top;

            //Answer choice A
            if (RadioButton1.Visible)
            {
                this.RadioButton1.Left = 40;
                this.RadioButton1.Top = this.multipleChoiceHeight + 5;
                this.RadioButton1.AutoSize = true;
                this.RadioButton1.MaximumSize = new Size(this.Width - 80, 0);

                // The label sits 3 pixels above its button and 5 pixels to the right of it, with
                // the button's width set by its glyph since its text is "".
                this.LabelAnswer1.Top = RadioButton1.Top - 3;
                this.LabelAnswer1.Left = this.RadioButton1.Left + this.RadioButton1.Width + 5;
                this.LabelAnswer1.AutoSize = true;
                this.LabelAnswer1.MaximumSize = new Size(this.Width - 80, 0);

                //Increment the height
                this.multipleChoiceHeight = this.LabelAnswer1.Height + this.LabelAnswer1.Top;
            }

            //Answer choice B
            if (RadioButton2.Visible)
            {
                this.RadioButton2.Left = 40;
                this.RadioButton2.Top = this.multipleChoiceHeight + 5;
                this.RadioButton2.AutoSize = true;
                this.RadioButton2.MaximumSize = new Size(this.Width - 80, 0);

                this.LabelAnswer2.Top = this.RadioButton2.Top - 3;
                this.LabelAnswer2.Left = this.RadioButton2.Left + this.RadioButton2.Width + 5;
                this.LabelAnswer2.AutoSize = true;
                this.LabelAnswer2.MaximumSize = new Size(this.Width - 80, 0);

                //Increment the height
                this.multipleChoiceHeight = this.LabelAnswer2.Height + this.LabelAnswer2.Top;
            }

            //Answer choice C
            if (RadioButton3.Visible)
            {
                this.RadioButton3.Left = 40;
                // Each button starts 5 pixels below the bottom of the previous label, so hidden
                // slots leave no gap.
                this.RadioButton3.Top = this.multipleChoiceHeight + 5;

                this.RadioButton3.AutoSize = true;
                this.RadioButton3.MaximumSize = new Size(this.Width - 80, 0);

                this.LabelAnswer3.Top = RadioButton3.Top - 3;
                this.LabelAnswer3.Left = this.RadioButton3.Left + this.RadioButton3.Width + 5;
                this.LabelAnswer3.AutoSize = true;
                this.LabelAnswer3.MaximumSize = new Size(this.Width - 80, 0);

                //Increment the height
                this.multipleChoiceHeight = this.LabelAnswer3.Height + this.LabelAnswer3.Top;
            }


            //Answer choice D
            if (RadioButton4.Visible)
            {
                this.RadioButton4.Left = 40;
                this.RadioButton4.Top = this.multipleChoiceHeight + 5;
                this.RadioButton4.AutoSize = true;
                this.RadioButton4.MaximumSize = new Size(this.Width - 80, 0);

                this.LabelAnswer4.Top = this.RadioButton4.Top - 3;
                this.LabelAnswer4.Left = this.RadioButton4.Left + this.RadioButton4.Width + 5;
                this.LabelAnswer4.AutoSize = true;
                this.LabelAnswer4.MaximumSize = new Size(this.Width-80, 0);

                //Increment the height
                this.multipleChoiceHeight = this.LabelAnswer4.Height + this.LabelAnswer4.Top;
            }

            //Answer choice E
            if (RadioButton5.Visible)
            {
                this.RadioButton5.Left = 40;
                this.RadioButton5.Top = this.multipleChoiceHeight + 5;
                this.RadioButton5.AutoSize = true;
                this.RadioButton5.MaximumSize = new Size(this.Width - 80, 0);

                this.LabelAnswer5.Top = RadioButton5.Top - 3;
                this.LabelAnswer5.Left = this.RadioButton5.Left + this.RadioButton5.Width + 5;
                this.LabelAnswer5.AutoSize = true;
                this.LabelAnswer5.MaximumSize = new Size(this.Width - 80, 0);
                //Increment the height
                this.multipleChoiceHeight = this.LabelAnswer5.Height + this.LabelAnswer5.Top;
            }

            // Adds 10 pixels of bottom padding. Setting Height raises SizeChanged and runs this
            // method again, and that pass with the same width gives the same height, so it stops
            // there.
            this.multipleChoiceHeight = this.multipleChoiceHeight + 10;
            this.Height = this.multipleChoiceHeight;
        }

        private void ucMultiChoice_SizeChanged(object sender, EventArgs e)
        {
            // Every size change, including a width change made by a parent, recomputes the
            // wrapping and the height.
            resizeControl();
        }

        /// <summary>
        /// Handle the cursor movement in the radio buttons
        /// after overriding the default event handlers
        /// </summary>
        private void RadioKeyDown(object sender, KeyEventArgs e)
        {
            // Arrow key presses on an answer button are marked suppressed; other keys, such as
            // Space, pass through unchanged.
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up  || e.KeyCode == Keys.Down)
                e.SuppressKeyPress = true;
        }

        private void ucMultiChoice_KeyDown(object sender, KeyEventArgs e)
        {
            // The same arrow key suppression for key presses that reach the control itself.
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                e.SuppressKeyPress = true;
        }
    }
}
