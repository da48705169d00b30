/*
 * One answer row for a numbered multiple-choice question, with five choices A to E and a
 * mark-for-review box. Every click, and every saved answer replayed through setValue, goes through
 * SelectRadioButton, which toggles: picking the current choice clears it, and picking another
 * moves the highlight. Each change appends a line to the key log file named in the constructor and
 * raises MultipleChanged, so a host can reread SelectedValue, IsValueSelected and MarkedForReview.
 * The row's BackColor shows its state: CadetBlue when answered, WhiteSmoke when unanswered and
 * Coral when marked, and while it is marked the answered or unanswered color is kept in
 * previousColor for unmarking.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorreLia.Events;
using System.IO;

namespace DorreLia.UserControls
{
    public partial class ucMulti : UserControl
    {
        /// <summary>
        /// Type codes written as the first field of each log line: A_LOG on a new choice, UN_A_LOG
        /// when a choice is cleared, and MARK_REVIEW and UN_MARK from the review box.
        /// </summary>
        const int A_LOG = 31;
        const int UN_A_LOG = 32;
        const int MARK_REVIEW = 33;
        const int UN_MARK = 34;

        /// <summary>
        /// Highlight for the chosen button and label. It stays Transparent unless useSelectColor is
        /// set, and SizeControl replaces it with ActiveCaption under high contrast.
        /// </summary>
        Color selectedColor = Color.Transparent;
        Color nonselectedColor = Color.Transparent;
        /// <summary>
        /// The current choice, where null means no answer; SelectRadioButton compares against it to
        /// decide between clearing and switching.
        /// </summary>
        private RadioButton previousSeletedRadioButton;
        private Label previousSelectedLabel;
        private int pQuestionNumber;
        private string pSelectedValue = "";
        private bool valueSelected;
        /// <summary>
        /// When false, SelectRadioButton writes no log lines; only setAnswerAToNothing turns it
        /// off.
        /// </summary>
        private bool logAnsewr = true;
        /// <summary>
        /// BackColor saved while the row is marked for review and restored when it is unmarked.
        /// </summary>
        private Color previousColor;
        private string multipleChoiceKeyLog;
        int pDPISetting=0;

        public event EventHandler MultipleChanged;

        public ucMulti(int QNumber, string multipleChoiceKeyLog, int pDIPSetting,bool useSelectColor)
        {

            pDPISetting = pDIPSetting;
            this.multipleChoiceKeyLog = multipleChoiceKeyLog;
            
            InitializeComponent();
            if (useSelectColor)
            {
                selectedColor = Color.Yellow;
            }
            pQuestionNumber = QNumber;
            valueSelected = false;
            LabelQuetionNumber.Text = Convert.ToString(QNumber) + ".";
            // Runs after the useSelectColor check, so under high contrast its ActiveCaption wins
            // over Yellow.
            SizeControl();
        }

        public bool MarkedForReview
        {
            get { return MarkForReview.Checked; }
        }

        private void writeMultipleChoiceKeyLog(int modifyType, string answer, string removedAnswer)
        {
            // The line layout is type,question,answer,removed -- long time. For question 3
            // switching from B to C the line begins 31,3,C,B, and clearing A gives 32,3,,A because
            // pSelectedValue is emptied first.
            string log = modifyType + "," + pQuestionNumber + "," + answer + "," + removedAnswer + " -- " + DateTime.Now.ToLongTimeString();
            // Opened in append mode and closed after each line, so the file grows by one line per
            // change.
            using (StreamWriter writer = new StreamWriter(multipleChoiceKeyLog, true))
            {
                writer.WriteLine(log);
            }
        }

        private void SelectRadioButton(RadioButton selectedRadioButton, Label selectdLabel)
        {
            string log = "";
            // The row is assumed to be answered up front; only the clear branch below turns this
            // back off.
            valueSelected = true;
            if (previousSeletedRadioButton != null)
            {
                log = previousSeletedRadioButton.Text;

                // Choices are compared by Text, so picking the same choice again clears the answer
                // instead of reselecting it.
                if (selectedRadioButton.Text == previousSeletedRadioButton.Text)
                {
                    // While the row is marked, it stays Coral and only the color to restore on
                    // unmark changes.
                    if (!MarkForReview.Checked)
                    {
                        BackColor = Color.WhiteSmoke;
                    }
                    else
                    {
                        previousColor = Color.WhiteSmoke;
                    }
                    
                    pSelectedValue = "";

                    selectedRadioButton.BackColor = nonselectedColor;
                    selectdLabel.BackColor = nonselectedColor;
                    valueSelected = false;
                    selectedRadioButton.Checked = false;
                    previousSeletedRadioButton = null;
                    previousSelectedLabel = null;
                    fireChangeEvent();
                    if (logAnsewr) // log answer is for startup when a file is reloaded
                    {
                        writeMultipleChoiceKeyLog(UN_A_LOG, pSelectedValue, log);
                    }
                    return;
                }
                else
                {
                    // When switching, the old highlight is dropped before the new one is applied.
                    previousSeletedRadioButton.BackColor = nonselectedColor;
                    previousSelectedLabel.BackColor = nonselectedColor;
                }

            }
            // Logged both for a first answer and for a switch; log holds the replaced choice, or
            // stays empty when there was none.
            if (logAnsewr) // log answer is for startup when a file is reloaded
            {
                writeMultipleChoiceKeyLog(A_LOG, selectedRadioButton.Text, log);
            }
            if (!MarkForReview.Checked)
            {
                if (SystemInformation.HighContrast)
                {
                    BackColor = SystemColors.Window;
                }
                else
                {
                    BackColor = Color.CadetBlue;
                }

            }
            else
            {
                if (SystemInformation.HighContrast)
                {
                    previousColor = SystemColors.Window;
                }
                else
                {
                    previousColor = Color.CadetBlue;
                }
            }
            selectedRadioButton.BackColor = selectedColor;
            selectdLabel.BackColor = selectedColor;
            // SelectedValue reports the label text while the log records the radio button text;
            // both are the letter set in the designer.
            pSelectedValue = selectdLabel.Text;
            if (SystemInformation.HighContrast)
            {
                // Runs before the reassignment below, so this resets the choice being replaced.
                if (previousSeletedRadioButton != null)
                {
                    previousSeletedRadioButton.ForeColor = SystemColors.WindowText;
                }
            }
            previousSeletedRadioButton = selectedRadioButton;
            previousSelectedLabel = selectdLabel;

            fireChangeEvent();

        }

        public string SelectedValue
        {
            get { return pSelectedValue; }
        }
        

        public int QuestionNumber
        {
            get { return pQuestionNumber; }
        }

        public bool IsValueSelected
        {
            get { return valueSelected; }
        }

       
      

        public String setValue
        {
            set { setAnswerValue(value); }
        }
        /// <summary>
        /// Selects the letter as if it were clicked, so the log is written and MultipleChanged
        /// fires. Passing the letter that is already chosen clears it, and any other string is
        /// ignored.
        /// </summary>
        private void setAnswerValue(string value)
        {
            switch (value) // set value and highight the correct units based on the previous answer
            {
                case "A":
                    RadioButtonA.Checked = true;
                    SelectRadioButton(RadioButtonA, LabelA);
                    break;
                case "B":
                    RadioButtonB.Checked = true;
                    SelectRadioButton(RadioButtonB, LabelB);
                    break;
                case "C":
                    RadioButtonC.Checked = true;
                    SelectRadioButton(RadioButtonC, LabelC);
                    break;
                case "D":
                    RadioButtonD.Checked = true;
                    SelectRadioButton(RadioButtonD, LabelD);
                    break;
                case "E":
                    RadioButtonE.Checked = true;
                    SelectRadioButton(RadioButtonE, LabelE);
                    break;
                default:
                    break;

            }



        }

        /// <summary>
        /// While the shared gReenterExam flag is set, a click only clears the flag and leaves the
        /// answer unchanged; the other four handlers do the same for their own letter.
        /// </summary>
        private void RadioButtonB_Click(object sender, EventArgs e)
        {
            if (!GlobalApplicationSettings.gReenterExam)
            {
                SelectRadioButton(RadioButtonB, LabelB);
            }
            else
            {
                GlobalApplicationSettings.gReenterExam = false;
            }
        }

        private void RadioButtonC_Click(object sender, EventArgs e)
        {
            if (!GlobalApplicationSettings.gReenterExam)
            {
                SelectRadioButton(RadioButtonC, LabelC);
            }
            else
            {
                GlobalApplicationSettings.gReenterExam = false;
            }
        }

        private void RadioButtonD_Click(object sender, EventArgs e)
        {
            if (!GlobalApplicationSettings.gReenterExam)
            {
                SelectRadioButton(RadioButtonD, LabelD);
            }
            else
            {
                GlobalApplicationSettings.gReenterExam = false;
            }
        }

        private void RadioButtonE_Click(object sender, EventArgs e)
        {
            if (!GlobalApplicationSettings.gReenterExam)
            {
                SelectRadioButton(RadioButtonE, LabelE);
            }
            else
            {
                GlobalApplicationSettings.gReenterExam = false;
            }
        }

        private void RadioButtonA_Click(object sender, EventArgs e)
        {
            if (!GlobalApplicationSettings.gReenterExam)
            {
                SelectRadioButton(RadioButtonA, LabelA);
            }
            else
            {
                GlobalApplicationSettings.gReenterExam = false;
            }
        }

        /// <summary>
        /// Leaves the row with no answer and no highlight, and writes nothing to the log, because
        /// choosing A twice goes through the clear branch. When A is already the current choice
        /// it is only cleared. MultipleChanged is raised twice.
        /// </summary>
        public void setAnswerAToNothing()
        {
            logAnsewr = false;
            RadioButtonA.Checked = true;
            if (previousSeletedRadioButton != RadioButtonA)
                SelectRadioButton(RadioButtonA, LabelA);
            RadioButtonA.Checked = false;
            SelectRadioButton(RadioButtonA, LabelA);
            // Restored so that later clicks and setValue write to the log again.
            logAnsewr = true;
        }

        /// <summary>
        /// Wired to Click rather than CheckedChanged, so setting Checked in code writes no log and
        /// changes no color; the box has already toggled by the time this runs.
        /// </summary>
        private void MarkForReview_CheckedChanged(object sender, EventArgs e)
        {
            if (MarkForReview.Checked)
            {
                writeMultipleChoiceKeyLog(MARK_REVIEW, "", "");
                // Saved so that unmarking brings back the answered or unanswered color;
                // SelectRadioButton updates it while the row is marked.
                previousColor = BackColor;
                BackColor = Color.Coral;
            }
            else
            {
                writeMultipleChoiceKeyLog(UN_MARK, "", "");
                BackColor = previousColor;
            }
            fireChangeEvent();
        }
        
        private void fireChangeEvent()
        {
            EventArgs e = new EventArgs();
            // When there is no subscriber, nothing happens.
            MultipleChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Lays the row out left to right from pDPISetting, with every offset a fraction of
        /// pDPISetting + 4 truncated to int. With pDPISetting 96 the base is 100, spacing is 15 and
        /// extraWidth is 10. Taking the designer width of 37 for each radio button, LabelA sits at
        /// 40, RadioButtonA at 55 and LabelB at 102, and each later label sits 62 further on.
        /// MarkForReview lands at 350, so the row is 350 + 117 + 25 = 492 wide. With the default of
        /// 0 the base is 4, and spacing and extraWidth both truncate to 0.
        /// </summary>
        private void SizeControl()
        {
            int spacing = (int)(.15m * (pDPISetting + 4));

            int qHeight = 0;
            // Radio buttons sit one pixel below their labels, which sit at the top.
            int rHeight = 1; // radio button;
            int extraWidth = (int)(.1m * (pDPISetting + 4));



           




            LabelQuetionNumber.Location = new Point((int)(.04m * (pDPISetting + 4)), 0);

            LabelA.Location = new Point(LabelQuetionNumber.Left + (int)(.36m * (pDPISetting + 4)), qHeight);
            RadioButtonA.Location = new Point(LabelA.Left + spacing, rHeight);
            LabelB.Location = new Point(RadioButtonA.Left + RadioButtonA.Width + extraWidth, qHeight);
            RadioButtonB.Location = new Point(LabelB.Left + spacing, rHeight);
            LabelC.Location = new Point(RadioButtonB.Left + RadioButtonB.Width + extraWidth, qHeight);
            RadioButtonC.Location = new Point(LabelC.Left + spacing, rHeight);
            LabelD.Location = new Point(RadioButtonC.Left + RadioButtonC.Width + extraWidth, qHeight);
            RadioButtonD.Location = new Point(LabelD.Left + spacing, rHeight);
            LabelE.Location = new Point(RadioButtonD.Left + RadioButtonD.Width + extraWidth, qHeight);
            RadioButtonE.Location = new Point(LabelE.Left + spacing, rHeight);
            MarkForReview.Location = new Point(RadioButtonE.Left + RadioButtonE.Width + extraWidth, qHeight);


            Width = MarkForReview.Left + MarkForReview.Width+(int)(.25m * (pDPISetting + 4));
            // High contrast replaces the designer colors of every child with the system window
            // colors.
            if (SystemInformation.HighContrast)
            {
                RadioButtonA.BackColor = SystemColors.Window;
                RadioButtonA.ForeColor = SystemColors.WindowText;

                RadioButtonB.BackColor = SystemColors.Window;
                RadioButtonB.ForeColor = SystemColors.WindowText;

                RadioButtonC.BackColor = SystemColors.Window;
                RadioButtonC.ForeColor = SystemColors.WindowText;

                RadioButtonD.BackColor = SystemColors.Window;
                RadioButtonD.ForeColor = SystemColors.WindowText;

                RadioButtonE.BackColor = SystemColors.Window;
                RadioButtonE.ForeColor = SystemColors.WindowText;

                LabelA.BackColor = SystemColors.Window;
                LabelA.ForeColor = SystemColors.WindowText;

                LabelB.BackColor = SystemColors.Window;
                LabelB.ForeColor = SystemColors.WindowText;

                LabelC.BackColor = SystemColors.Window;
                LabelC.ForeColor = SystemColors.WindowText;

                LabelD.BackColor = SystemColors.Window;
                LabelD.ForeColor = SystemColors.WindowText;

                LabelE.BackColor = SystemColors.Window;
                LabelE.ForeColor = SystemColors.WindowText;

                LabelQuetionNumber.BackColor = SystemColors.Window;
                LabelQuetionNumber.ForeColor = SystemColors.WindowText;

                MarkForReview.BackColor = SystemColors.Window;
                MarkForReview.ForeColor = SystemColors.WindowText;

                BackColor = SystemColors.Window;
                ForeColor = SystemColors.WindowText;
                selectedColor = SystemColors.ActiveCaption;
            }

        }
    }
}
