/*
 * Runs the student's exam-start screen. StartControl reads the session's school settings to decide
 * which fields show, how they are labelled and where they sit, and it fills the course drop-down
 * from an API exam list, an encrypted download or a local class file. Picking a course copies that
 * exam's details into the fields and into selectedExam, which the Start Exam handler then uses.
 * Start Exam checks, in order, the password, the fields, the question counts, the save drive and
 * the screen layout, and locks the computer down for type 1 exams. It then confirms the start with
 * the API when that mode is on, copies everything into a new ExamInformation and the session
 * settings, creates the exam folder, sets exited and hides the control. StartControl must run
 * before the start button is used, because the validation messages rely on the labels it fills.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DorreLia.UserControls;
using DorreLia.Logic;
using System.Text.RegularExpressions;
using DorreLia.Service;
using System.Collections.Generic;
using DorreLia.Models;
using Newtonsoft.Json;
using DorreLia.Utilities;
using System.Security.Cryptography;

namespace DorreLia.UserControls
{
    public partial class ucUserInputExam : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set to true only at the end of a successful start, just before the control hides itself,
        /// so the host can tell that the student went on to the exam.
        /// </summary>
        public bool exited = false;
        /// <summary>
        /// Passed as the source name in every ErrorLog.RecordError call made by this control.
        /// </summary>
        private string CLASS_NAME = "Student Input Screen";
        /// <summary>
        /// Exams offered in the course drop-down. Entry i matches drop-down item i, because
        /// AddClassesToComboBox adds titles in list order and the selection handler indexes this
        /// list by SelectedIndex.
        /// </summary>
        private List<RemoteExam> availableExams;
        /// <summary>
        /// Save location taken from the drive box when it is visible. ValidateSaveDrive may rewrite
        /// it to a subfolder, and it is copied into RemovableDriveLetter on start.
        /// </summary>
        string driveLetter = "";
        /// <summary>
        /// Replaced with a new instance in btnStartExam_Click before WriteValues fills it.
        /// LoadFileToList may also create one when the class file cannot be read.
        /// </summary>
        public ExamInformation pExamInformation;
        private FilesPaths pFilesPaths = new FilesPaths();
        /// <summary>
        /// Created in StartControl. The start handler uses it to lock the computer for type 1 exams
        /// and to unlock it again if the API refuses the start.
        /// </summary>
        public LockDown pLockDown;
        /// <summary>
        /// Multiple choice questions that came with the selected exam. The selection handler sets
        /// it, or resets it to an empty list, and WriteValues passes it on to ExamInformation.
        /// </summary>
        private List<MultipleChoiceQuestion> multipleChoiceQuestions;
        /// <summary>
        /// checkPassword compares this value with its starting text to choose between a plain
        /// passcode comparison and an MD5 comparison. WriteValues also copies it into
        /// ExamInformation.ExamPassword.
        /// </summary>
        private string examPassword = "EPASSWORDBB";
        /// <summary>
        /// Exam type used before a course is chosen and, outside API mode, the type forced onto
        /// every selected exam. setExamType changes it.
        /// </summary>
        int defaultExamTypeId = 1;
        /// <summary>
        /// Starts as a blank exam with the school defaults, so StartControl and the start handler
        /// have something to read even when no course has been picked.
        /// </summary>
        private RemoteExam selectedExam = new RemoteExam();

        public ucUserInputExam()
        {
            InitializeComponent();
        }

        #region Public calls
        /// <summary>
        /// Must be called before StartControl if the title for that school should reflect a type
        /// other than 1, and before a course is chosen for non-API mode to pick it up.
        /// </summary>
        public void setExamType(int value)
        {
            defaultExamTypeId = value;
        }

        /// <summary>
        /// Prepares the screen for one session. It sets colours, resets the lists, loads the
        /// courses and lays out and labels the fields from the school settings, then moves focus to
        /// the exam ID box. It must be called once before the student interacts with the control.
        /// </summary>
        public void StartControl()
        {
            //set control colors to work with High Contrast of Windows
            if (SystemInformation.HighContrast)
            {
                this.BackColor = SystemColors.Window;
                this.ForeColor = SystemColors.WindowText;
            }

            // Default copy-paste and spell-check flags for the blank exam. Choosing a course
            // replaces them.
            selectedExam.AllowCopyPaste = SessionSettings.SchoolSettings.AllowCopy;
            selectedExam.IsSpellCheck = SessionSettings.SchoolSettings.SpellCheck;

            //v4.0.0.2
            multipleChoiceQuestions = new List<MultipleChoiceQuestion>();
            // Both lists must exist before AddClassesToComboBox runs, because the loaders add to
            // availableExams instead of creating it.
            availableExams = new List<RemoteExam>();
            pLockDown = new LockDown(8);

            //p1.1 set dialog box control setting based on school options - add class setting
            if (pFilesPaths.ClassListTextExists || SessionSettings.AppSettings.IsApi)
            {
                // With a local class list the student may add a course through the Add button. In
                // API mode only the drop-down is shown and the free-text course box is hidden.
                if(!SessionSettings.AppSettings.IsApi) 
                    cmdAddClass.Visible = true;
                cmbClassNumber.Visible = true;
                txtClassNumber.Visible = false;
                AddClassesToComboBox();
            }

            // A preset essay count only fills the box when it is 2 or more. For 1 or less the box
            // stays empty until a course is chosen.
            if (SessionSettings.SchoolSettings.PresetEssayQuestionCount > 1)
            {
                txtNumberOfQuestions.Text = Convert.ToString(SessionSettings.SchoolSettings.PresetEssayQuestionCount);
            }
          
            // The exam ID box length comes from the school settings, which overrides the
            // designer's limit of 21.
            txtAnonymousNumber.MaxLength = SessionSettings.SchoolSettings.ExamIDMaxLength;

            lblNumberOfSections.Visible = true;
            txtNumberOfQuestions.Visible = true;

            // For one named school outside API mode, the drive picker is shown and the exam ID row
            // trades places with the course row, and the class name row with the professor row, by
            // swapping their locations in pairs.
            if (SessionSettings.SchoolSettings.SchoolName == "University of Renteno Law School" && !SessionSettings.AppSettings.IsApi)
            {
                lblRemoveableDrive.Enabled = true;
                cmbDriveBox.Enabled = true;
                lblRemoveableDrive.Visible = true;
                cmbDriveBox.Visible = true;

                //change the location of stuff
                Point exTemp = lblExamPermit.Location;
                lblExamPermit.Location = lblClassNumber.Location;
                lblClassNumber.Location = exTemp;

                Point anTemp = txtAnonymousNumber.Location;
                txtAnonymousNumber.Location = cmbClassNumber.Location;
                cmbClassNumber.Location = anTemp;

                Point spTemp = cmdAddClass.Location;
                cmdAddClass.Location = lblSpacesExamID.Location;
                lblSpacesExamID.Location = spTemp;

                // Nudges the Add button up so that it lines up after taking the "(no spaces)"
                // label's position.
                cmdAddClass.Top = cmdAddClass.Top - 5;
                lblSpacesExamID.Height = lblSpacesExamID.Top - 8;

                Point cnTemp = lblClassName.Location;
                lblClassName.Location = lblProfessorName.Location;
                lblProfessorName.Location = cnTemp;

                Point ctTemp = txtClassName.Location;
                txtClassName.Location = txtProfName.Location;
                txtProfName.Location = ctTemp;
            }
            else
            {
                lblRemoveableDrive.Enabled = false;
                cmbDriveBox.Enabled = false;
                lblRemoveableDrive.Visible = false;
                cmbDriveBox.Visible = false;
            }

            //move stuff around to make it look decent
            if (SessionSettings.SchoolSettings.MChoice)
            {
                // The drive row goes 28 pixels below the multiple choice row when that row is
                // shown, and takes the same position when it is hidden, so no gap is left.
                lblMultiChoice.Visible = true;
                txtNumberOfMultiChoice.Visible = true;

                lblRemoveableDrive.Top = lblMultiChoice.Top + 28;
                lblRemoveableDrive.Left = lblMultiChoice.Left;
                cmbDriveBox.Left = txtNumberOfMultiChoice.Left;
                cmbDriveBox.Top = txtNumberOfMultiChoice.Top + 28;
            }
            else
            {
                lblMultiChoice.Visible = false;
                txtNumberOfMultiChoice.Visible = false;

                lblRemoveableDrive.Top = lblMultiChoice.Top;
                lblRemoveableDrive.Left = lblMultiChoice.Left;
                cmbDriveBox.Left = txtNumberOfMultiChoice.Left;
                cmbDriveBox.Top = txtNumberOfMultiChoice.Top;
            }

            //move the controls and change the labels around based on the settings
            if (SessionSettings.SchoolSettings.NameFieldVisible)
            {
                // The title stays visible in both branches. Only the name box and its label follow
                // the NameFieldVisible setting.
                txtNameField.Visible = true;
                lblName.Visible = true;
                lblTitle.Visible = true;
            }
            else
            {
                txtNameField.Visible = false;
                lblName.Visible = false;
                lblTitle.Visible = true;
            }

            // Each label gets the school's wording plus a trailing colon. ValidateValues later
            // drops the last character to name the field in its messages, so the colon must stay.
            lblName.Text = SessionSettings.SchoolSettings.StudentNameLabel + ":";
            lblExamPermit.Text = SessionSettings.SchoolSettings.StudentExamIDLabel + ":";
            lblClassName.Text = SessionSettings.SchoolSettings.ExamNameLabel + ":";
            lblProfessorName.Text = SessionSettings.SchoolSettings.ProfessorNameLabel + ":";
            lblClassNumber.Text = SessionSettings.SchoolSettings.CourseNameLabel + ":";
            lblNumberOfSections.Text = "Number of Essay " + GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + "s:";
            // Shows the name of the current exam type: red when the type is 1, green otherwise,
            // and red again if the name reads BLOCKED.
            lblExamType.Text = GlobalApplicationSettings.GetExamTypeName(selectedExam.ExamTypeId);
            if (selectedExam.ExamTypeId == 1)
            {
                lblExamType.ForeColor = Color.Red;
            }
            else {
                lblExamType.ForeColor = Color.Green;
            }

            if (lblExamType.Text == "BLOCKED")
            {
                lblExamType.ForeColor = Color.Red;
            }

            // For that one school, the title is rebuilt through setExamTitle from the default
            // type, so setExamType must have been called first.
            if (SessionSettings.SchoolSettings.SchoolName == "University of Renteno Law School") setExamTitle(defaultExamTypeId);

            // Drives are only listed when the drive box was made visible above, which happens only
            // for that school.
            if (cmbDriveBox.Visible)
            {
                LoadDrives();
            }

            // The exam type banner is hidden unless the school allows unblocked exams.
            if (!SessionSettings.SchoolSettings.UnblockedExam)
            {
                lblExamType.Visible = false;
            }

            //set the focus to the first box as soon as we come to the input screen

            txtAnonymousNumber.Focus();
        }

        /// <summary>
        /// Strips every "&lt;br /&gt;" tag. The name taken from a downloaded record is passed
        /// through this before it is shown.
        /// </summary>
        private string removeBreakLine(string inputText)
        {
            return inputText.Replace("<br />", "");
        }

        /// <summary>
        /// Stretches the title, type banner and start hint to the full control width, then places
        /// the start button and the hint relative to the bottom edge using a DPI-based margin.
        /// </summary>
        public void ResizeControl()
        {
            // Margin in pixels from the DPI setting's integer value. For a value of 2 it is
            // (int)(0.35 × 6) = (int)2.1 = 2.
            int x = (int)((.35m) * ((int)SessionSettings.DPISettings + 4.0m));

            lblTitle.Size = new System.Drawing.Size(this.Width, lblTitle.Height);
            lblTitle.Location = new System.Drawing.Point(0, 5);

            lblExamType.Size = new System.Drawing.Size(this.Width, lblExamType.Height);
            lblExamType.Location = new System.Drawing.Point(0, lblTitle.Top + lblTitle.Height + 5);

            DueDateLabel.Location = new System.Drawing.Point(0, labelExamAvailable.Top + 25);
            labelExamAvailable.Location = new System.Drawing.Point(0, cmbDriveBox.Top);

            // Centres the button horizontally and puts it two margins plus the hint's height above
            // the bottom. With a control height of 378, a hint height of 13, a margin of 2 and a
            // button height of 33, the top is 378 − (13 + 4 + 33) = 328.
            btnStartExam.Location = new Point((this.Width / 2 - (btnStartExam.Width / 2)), this.Height - (lblstart.Height + (x * 2) + btnStartExam.Height));

            lblstart.Size = new System.Drawing.Size(this.Width, lblstart.Height);
            // The hint sits one margin plus 15 pixels above the bottom: 378 − (13 + 2 + 15) = 348
            // with the same numbers.
            lblstart.Location = new System.Drawing.Point(0, this.Height - (lblstart.Height + x + 15));
        }

        #endregion

        #region Private calls
        

        /// <summary>
        /// Requires a drive selection and checks that the chosen path can be written to. Every
        /// failure shows a message and returns false.
        /// </summary>
        private bool ValidateSaveDrive() {
            if (cmbDriveBox.SelectedIndex < 0)
            {
                MessageBox.Show("You must select a drive to save your exam.");
                return false;
            }
            else {
                // The system drive is not used at its root: the path becomes an exams subfolder,
                // which is created first. The rewritten driveLetter is what the space check and
                // ExamInformation see later.
                if (driveLetter == "C:\\") {
                    driveLetter = "C:\\exams\\";
                    //need to create the folder to store the exams
                    try
                    {
                        pFilesPaths.CreateFolder(driveLetter);
                    }
                    catch
                    {
                        MessageBox.Show("Unable to write o select drive to save exam.");
                        return false;
                    }
                }

                try {
                    // Any exception from the writability probe counts as not writable.
                    bool methodResult = pFilesPaths.IsDriveWritable(driveLetter);
                    if (methodResult)
                    {
                        return true;
                    }
                    else
                    {
                        MessageBox.Show("Unable to write o select drive to save exam.");
                        return false;
                    }
                }
                catch {
                    MessageBox.Show("Unable to write o select drive to save exam.");
                    return false;
                }
            }
        }

        /// <summary>
        /// Checks free space on driveLetter, so it must run after ValidateSaveDrive has set and
        /// possibly rewritten that path.
        /// </summary>
        private bool ValidateSpaceAvailable() {
            //ensure the drive has enough room to run EBB
            bool methodResult = pFilesPaths.isThereEnoughDiskSpace(driveLetter);

            // For a school whose name contains a fixed word in any case, the professor and class
            // name are overwritten with fixed text. Because this runs after ValidateValues and
            // before WriteValues, those values are the ones saved.
            if (SessionSettings.SchoolSettings.SchoolName.ToLower().Contains("qatar")) {
                txtProfName.Text = "NORVAVIA Qatar";
                txtClassName.Text = "NORVAVIA Qatar";
            }

            if (methodResult)
            {
                //return some value to tell all is well
                return true;
            }
            else
            {
                //return some value to Tell something that's not good happened
                MessageBox.Show("The selected save drive does not have enough free space to run DorreLia.");
                return false;
            }
        }

        /// <summary>
        /// Checks each visible field for blank text, in the same order as the screen, and stops at
        /// the first blank one. When the professor or class name box is hidden and empty, it fills
        /// that box from the drop-down text instead.
        /// </summary>
        private bool ValidateValues()
        {
            //ensure the data entered is valid and all of it is filled out before moving on
            bool formValidated = true;

            // The label text minus its last character gives the field name for the message, for
            // example "Exam ID:" gives "Exam ID may not be left blank.".
            if (txtNameField.Visible)
            {
                if (!ValidateInput(txtNameField.Text, (lblName.Text.Substring(0, lblName.Text.Length - 1))))
                {
                    return false;
                }
            }

            if (txtAnonymousNumber.Visible)
            {
                if (!ValidateInput(txtAnonymousNumber.Text, (lblExamPermit.Text.Substring(0, lblExamPermit.Text.Length - 1))))
                {
                    return false;
                }
            }

            if (cmbClassNumber.Visible)
            {
                if (!ValidateInput(cmbClassNumber.Text, (lblClassNumber.Text.Substring(0, lblClassNumber.Text.Length - 1))))
                {
                    return false;
                }
            }

            if (txtClassNumber.Visible)
            {
                if (!ValidateInput((txtClassNumber.Text), (lblClassNumber.Text.Substring(0, lblClassNumber.Text.Length - 1))))
                {
                    return false;
                }
            }

            if (txtProfName.Visible)
            {
                if (!ValidateInput((txtProfName.Text), (lblProfessorName.Text.Substring(0, lblProfessorName.Text.Length - 1))))
                {
                    return false;
                }
            }
            else {
                // A hidden, empty professor box gets the part of the course text from the dash
                // onward. "LAW101-PROF" has its dash at index 6, so Substring(6, 11 − 6) gives
                // "-PROF" with the dash kept. Text without a dash gives "Unknown".
                if (txtProfName.Text.Length < 1) {
                    //get from class_id number after the dash
                    if (cmbClassNumber.Text.Contains("-"))
                    {
                        txtProfName.Text = cmbClassNumber.Text.Substring(cmbClassNumber.Text.IndexOf("-"), cmbClassNumber.Text.Length - cmbClassNumber.Text.IndexOf("-"));
                    }
                    else {
                        txtProfName.Text = "Unknown";
                    }
                }
            }

            if (txtClassName.Visible)
            {
                if (!ValidateInput((txtClassName.Text), (lblClassName.Text.Substring(0, lblClassName.Text.Length - 1))))
                {
                    return false;
                }
            }
            else {
                if (txtClassName.Text.Length < 1)
                {
                    //get from class_id number before the dash
                    if (cmbClassNumber.Text.Contains("-"))
                    {
                        // The class name takes the part before the first dash: "LAW101-PROF" gives
                        // "LAW101". Text without a dash is used whole.
                        txtClassName.Text = cmbClassNumber.Text.Substring(0, cmbClassNumber.Text.IndexOf("-"));
                    }
                    else {
                        txtClassName.Text = cmbClassNumber.Text;
                    }
                }
            }

            return formValidated;
        }

        /// <summary>
        /// Parses the essay and multiple choice counts, rejects counts that are not whole numbers
        /// or are out of range, then asks the student to confirm. It returns true only on a Yes
        /// answer, or when the essay box is hidden, because k starts as Yes.
        /// </summary>
        private bool ValidateQuestion() {

            // An empty count box leaves its number at 0, so an empty essay box fails the "at least
            // one" checks below.
            DialogResult k = DialogResult.Yes;
            if (txtNumberOfQuestions.Visible)
            {
                int qnumber = 0;
                if (txtNumberOfQuestions.TextLength > 0)
                {
                    if (!int.TryParse(txtNumberOfQuestions.Text.Trim(), out qnumber))
                    {
                        MessageBox.Show("The number of essay " + SessionSettings.SchoolSettings.QuestionSection.ToLower() + "s must be a whole number.");
                        return false;
                    }
                }
                if (txtNumberOfMultiChoice.Visible)
                {
                    int qnumber2 = 0;
                    if (txtNumberOfMultiChoice.TextLength > 0)
                    {
                        if (!int.TryParse(txtNumberOfMultiChoice.Text.Trim(), out qnumber2))
                        {
                            MessageBox.Show("The number of multiple choice must be a whole number.");
                            return false;
                        }
                    }

                    // Once multiple choice is shown, at least one essay section is still required,
                    // so an exam with 0 essays and 5 multiple choice questions is rejected here.
                    if (qnumber == 0)
                    {
                        MessageBox.Show("You must have at least one essay " + SessionSettings.SchoolSettings.QuestionSection.ToLower());
                        return false;
                    }

                    if ((qnumber2 == 0) && (qnumber == 0))
                    {
                        MessageBox.Show("You cannot have an exam with both 0 essay " + SessionSettings.SchoolSettings.QuestionSection.ToLower() + "s and 0 multiple choice.");
                        return false;
                    }

                    // The limit is 200 multiple choice questions, although the box itself accepts
                    // up to three digits.
                    if (qnumber2 > 200)
                    {
                        MessageBox.Show("The number of multiple choice must be between 0 and 200");
                        return false;
                    }

                    // Shows the raw box text, not the parsed numbers, so an empty multiple choice
                    // box reads as blank in the question.
                    k = MessageBox.Show("You have selected " + txtNumberOfQuestions.Text + " essay " + SessionSettings.SchoolSettings.QuestionSection.ToLower() + "(s) and " + txtNumberOfMultiChoice.Text + " multiple choice " + SessionSettings.SchoolSettings.QuestionSection.ToLower() + "(s).  Is this correct?", string.Empty, MessageBoxButtons.YesNo);
                }
                else
                {
                    // Without multiple choice, the essay count alone must be at least 1.
                    if (qnumber == 0)
                    {
                        MessageBox.Show("You cannot have an exam with 0 essay " + SessionSettings.SchoolSettings.QuestionSection.ToLower() + "s");
                        return false;
                    }

                    k = MessageBox.Show("You have selected " + txtNumberOfQuestions.Text + " " + SessionSettings.SchoolSettings.QuestionSection.ToLower() + "(s) is this correct?", string.Empty, MessageBoxButtons.YesNo);
                }
            }

            if (k == DialogResult.Yes)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Treats only an empty string as blank, so text made of spaces passes. A null value would
        /// throw, but every caller passes control text.
        /// </summary>
        private bool ValidateInput(string sStringValue, string sFieldName)
        {
            //check to see if something is blank, if it is return false

            if (sStringValue.Length < 1)
            {
                MessageBox.Show(sFieldName + " may not be left blank.");
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Copies the screen values and the selected exam's settings into pExamInformation.
        /// pExamInformation must already exist, which btnStartExam_Click ensures, and the fields
        /// must already be validated.
        /// </summary>
        private void WriteValues()
        {
            //write values to the exam information class so we can do something with the info

            //set the course values from control
            if (txtClassNumber.Visible)
            {
                // If both course controls were visible, the drop-down would win because it is
                // written second. StartControl shows only one of them at a time.
                pExamInformation.CourseID = getCourseID(txtClassNumber.Text);
            }

            if (cmbClassNumber.Visible)
            {
                pExamInformation.CourseID = getCourseID(cmbClassNumber.Text);
            }

            // The name is also taken from a hidden box when it holds text, for example a name
            // filled in from a downloaded record.
            if (txtNameField.Visible || !string.IsNullOrEmpty(txtNameField.Text))
            {
                pExamInformation.StudentName = txtNameField.Text;
            }

            pExamInformation.AllCopyAndPaste = (selectedExam.AllowCopyPaste);
            pExamInformation.ExamPassword = examPassword;
            pExamInformation.IsSpellCheckEnable = (selectedExam.IsSpellCheck);
            pExamInformation.WordLimit = selectedExam.WordLimit;
            pExamInformation.CharacterLimit = selectedExam.CharacterLimit;
            pExamInformation.ExamID = selectedExam.ExamId;
            pExamInformation.UserId = selectedExam.UserId;

            pExamInformation.FacultyName = txtProfName.Text;
            pExamInformation.CourseName = txtClassName.Text;
            // Empty count boxes are set to "0" on screen so that Convert.ToInt32 below does not
            // throw.
            if (txtNumberOfQuestions.Text == null || txtNumberOfQuestions.Text == "")
            {
                txtNumberOfQuestions.Text = "0";
            }

            if (txtNumberOfMultiChoice.Text == null || txtNumberOfMultiChoice.Text == "")
            {
                txtNumberOfMultiChoice.Text = "0";
            }

            pExamInformation.AllowZoom = selectedExam.AllowZoom;
            pExamInformation.ExamFile = selectedExam.ExamFile;
            pExamInformation.MultipleChoiceQuestions = multipleChoiceQuestions;
            pExamInformation.SetExamType(selectedExam.ExamTypeId);
            pExamInformation.NumberOfEssayQuestion = Convert.ToInt32(txtNumberOfQuestions.Text);
            pExamInformation.NumberOfMultiChoiceQuestion = Convert.ToInt32(txtNumberOfMultiChoice.Text);
            // Exam ID, exam type and semester pass through FinalReplaceText, so "AB 12/3" becomes
            // "AB_12_3" and can be used in file names.
            pExamInformation.StudentID = FinalReplaceText(txtAnonymousNumber.Text.Trim());
            pExamInformation.TypeOfExam = FinalReplaceText(GlobalApplicationSettings.gTypeOfExam);
            pExamInformation.SemesterID = FinalReplaceText(GlobalApplicationSettings.gSemesterID);
            pExamInformation.Passcode = (selectedExam.PassCode);

            // Backup path: the exam's own folder under the app's Exams folder, with invalid path
            // characters removed, plus a file name of month, day, 12-hour time (MMdd-hhmmss), the
            // student ID and the course ID, with invalid file name characters removed.
            // CreateExamFolder creates that folder after this runs.
            pExamInformation.BackupFileName = checkFilePath(pFilesPaths.EBBAppPath + "Exams\\" + pExamInformation.GetEBBExamID + "\\") + 
                 checkFileName(String.Format("{0:MMdd-hhmmss}", System.DateTime.Now) + "-" + pExamInformation.StudentID.Trim() + "--" + pExamInformation.CourseID);


            //set value to finished
            pExamInformation.isExamFinished = false;
        }

        /// <summary>
        /// Course IDs get the same character substitution as the other values used in file names.
        /// </summary>
        private string getCourseID(string inputText) {
            return FinalReplaceText(inputText);
        }

        /// <summary>
        /// Deletes, rather than replaces, every character that is not allowed in a file name, so
        /// "ab|c" becomes "abc". The character set is escaped so it is safe inside the regex
        /// character class.
        /// </summary>
        private string checkFileName(string inputFilePath)
        {
            string badChars = new string(Path.GetInvalidFileNameChars());
            Regex r = new Regex(string.Format("[{0}]", Regex.Escape(badChars)));
            inputFilePath = r.Replace(inputFilePath, "");
            return inputFilePath;
        }

        /// <summary>
        /// Same as checkFileName but uses the smaller set of invalid path characters, so
        /// backslashes between folders survive.
        /// </summary>
        private string checkFilePath(string inputFilePath)
        {
            string badChars = new string(Path.GetInvalidPathChars());
            Regex r = new Regex(string.Format("[{0}]", Regex.Escape(badChars)));
            inputFilePath = r.Replace(inputFilePath, "");
            return inputFilePath;
        }

        /// <summary>
        /// Creates the Exams folder and then the per-exam subfolder, parent first. A failure is
        /// logged and does not stop the start.
        /// </summary>
        private void CreateExamFolder()
        {
            string sCalling = "Creating EBB Exam Folder";
            try
            {
                pFilesPaths.CreateFolder(pFilesPaths.EBBAppPath + "Exams");
                pFilesPaths.CreateFolder(pFilesPaths.EBBAppPath + "Exams\\" + pExamInformation.GetEBBExamID);
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError(CLASS_NAME, sCalling, ex.Message, false);
            }
        }


        
        /// <summary>
        /// Lists every drive except CD drives and preselects the system drive if it is present. If
        /// it is absent, SelectedItem is set to an empty string and nothing is selected, so
        /// ValidateSaveDrive will ask the student to pick one.
        /// </summary>
        private void LoadDrives()
        {
            //load the cmbDrives combo box with available drives on the system

            string sDefaultDrive = "";
            var foundDrives = pFilesPaths.GetDrives();

            foreach (DriveInfo drive in foundDrives)
            {
                // Items are added as DriveInfo.ToString(), which gives the root name such as
                // "C:\", matching the Name compared on the next lines.
                if (drive.DriveType != DriveType.CDRom)
                {
                    cmbDriveBox.Items.Add(drive.ToString());
                    if (drive.Name == "C:\\")
                    {
                        sDefaultDrive = drive.Name;
                    }
                }
            }

            // Preselects the system drive when it is present.
            cmbDriveBox.SelectedItem = sDefaultDrive;
        }

        /// <summary>
        /// Fills availableExams from one of three sources, then adds each exam's title to the
        /// drop-down in the same order, so drop-down index and list index stay aligned.
        /// </summary>
        private void AddClassesToComboBox()
        {
            //v4.0.0.2
            if (SessionSettings.SchoolSettings.AutoLoadCourseList)
            {
                // Auto-loaded lists come from the exam service in API mode, or from the encrypted
                // download otherwise. Without auto-load, the local classes.txt file is read.
                if (SessionSettings.AppSettings.IsApi)
                    LoadDownloadedExams();
                else
                    LoadDownloadedExamsToList();
            }
            else
            {
                LoadFileToList();
            }

            // A null list from the service makes the foreach throw, and the catch leaves the
            // drop-down empty.
            try
            {
                foreach (RemoteExam line in availableExams)
                {
                    // An exam with no title is shown by its class ID, and that ID is also written
                    // back into its Title.
                    if (line.Title == null || line.Title == "")
                        line.Title = line.ClassId;
                    cmbClassNumber.Items.Add(line.Title.Trim(' '));
                }
            }
            catch
            {
                //there is no list ie a new exam so we need to create everything from scratch
            }
        }

        /// <summary>
        /// v4.0.0.2
        /// </summary>
        private void LoadDownloadedExams()
        {
            // Replaces availableExams with whatever the service returns from its saved exam list.
            ExamSettingService service = new ExamSettingService();
            availableExams = service.OpenExamListFile();
        }

        /// <summary>
        /// load the class list file from the server into the combo box to allow the use to select from a premade month
        /// this is currently encrypted to prevent hacking of the exam process 11.21.13
        /// </summary>
        private void LoadDownloadedExamsToList()
        {
            // Waits half a second, then reads the encrypted file only if it exists and can be
            // opened exclusively with content. Otherwise nothing is loaded.
            Thread.Sleep(500);
            if (File.Exists(pFilesPaths.EBBAppPath + pFilesPaths.EncrpytedExamsFile) && isFileReady(pFilesPaths.EBBAppPath + pFilesPaths.EncrpytedExamsFile))
            {
                // The decryption key is the school's key with "E1" put in front of it.
                Decryption decryption = new Decryption("E1" + SessionSettings.SchoolSettings.DecryptKey);
                string webResponse = decryption.DecryptTextFromFile(pFilesPaths.EBBAppPath + pFilesPaths.EncrpytedExamsFile);

                LoadEncryptedClassesToEBB(LoadExamsToList(webResponse));
            }
        }

        /// <summary>
        /// Splits the decrypted text into one record per "&amp;&amp;&amp;" separator, so
        /// "a&amp;&amp;&amp;b" gives ["a", "b"]. A failure is logged and returns the records split
        /// so far, which is an empty list.
        /// </summary>
        private List<string> LoadExamsToList(string webResponse)
        {
            List<string> lines = new List<string>();

            string sCalling = "Load File To List";

            try
            {
                // Regex.Split treats "&&&" literally, since & has no special meaning in a pattern.
                string[] arrExamines = Regex.Split(webResponse, "&&&");
                for (int i = 0; i < arrExamines.Length; i++)
                {
                    lines.Add(arrExamines[i]);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError(CLASS_NAME, sCalling, ex.Message, false);
            }

            return lines;
        }


        //old load file
        private void LoadFileToList()
        {
            // Reads classes.txt beside the executable and keeps each line that contains a comma
            // and is not the "--[Classes]--" header. Those lines then go to LoadClassesToEBB.
            string sLine = null;

            //read the classlist from the file
            List<string> classListLines = new List<string>();  //use a list for simplicity            

            try //to read class list into the combo box control
            {
                // The file is read line by line until Peek reports the end of the stream.
                using (StreamReader sr = new StreamReader(Path.GetDirectoryName(Application.ExecutablePath) + "\\classes.txt"))
                {
                    while (sr.Peek() >= 0)
                    {
                        sLine = sr.ReadLine();

                        // Header lines and lines without a comma are dropped, which means a course
                        // line needs at least two fields.
                        if (!sLine.Contains("--[Classes]--"))
                        {
                            if (sLine.Contains(","))
                            {
                                if (sLine.Length > 0)
                                {
                                    classListLines.Add(sLine);
                                }
                            }
                        }
                    }
                }

                //add the class to the textbox
                if (classListLines.Count > 0)
                {
                    LoadClassesToEBB(classListLines);
                }
            }
            catch //if the read fails add practice to the field    
            {
                //add try to not disrupt the program
                if (pExamInformation == null)
                {
                    // If no ExamInformation exists yet, one is created from a random number
                    // between 100000 and 99999998, since Random.Next excludes its upper bound.
                    Random rnd = new Random();
                    Int32 randnum = rnd.Next(100000, 99999999);
                    pExamInformation = new ExamInformation(randnum.ToString());
                }

                // Adds a "Practice" entry and selects it unless CourseID is an empty string.
                // availableExams is empty here, so the selection handler returns without copying
                // any exam details.
                if (pExamInformation.CourseID == null || pExamInformation.CourseID.Length > 0)
                {
                    cmbClassNumber.Items.Insert(0, "Practice");
                    cmbClassNumber.SelectedIndex = 0;
                }
                
            }
        }

        //v4.0.0.2
        private void LoadEncryptedClassesToEBB(List<string> plClassLines)
        {
            // Turns each decrypted comma-separated record into a RemoteExam, listing it only while
            // it is open, and then always appends the mock exam. The last record's first field
            // becomes the mock exam's student name.
            string studentName = "";
            foreach (string sLine in plClassLines)
            {
                if (sLine.Length > 0)
                {
                    RemoteExam remoteExam = new RemoteExam();
                    //Split up the array 
                    string[] arrRecord = null;
                    // Fields are matched by position (name, institution, user name, anonymous
                    // number, professor, course, class ID, password, counts, flags, type, due
                    // date, title, exam ID, email, user ID), as listed below. Indexes 13 and 18
                    // are skipped.
                    arrRecord = sLine.Split(',');

                    // The type and flags start from the current selection and school defaults, so
                    // a short record keeps them.
                    remoteExam.ExamTypeId = selectedExam.ExamTypeId;
                    remoteExam.IsSpellCheck = SessionSettings.SchoolSettings.SpellCheck;
                    remoteExam.AllowCopyPaste = SessionSettings.SchoolSettings.AllowCopy;

                    ///['LastName'],['InstitutionID'],['UserName'],['AnonymousNumber'],['Professor'], ['CourseName'],['Class_ID'],['ExamPassword'], 
                    //['EssayCount'],['MultiChoiceCount'],['IsSpellCheck'],['ExamTypeID'],['ExamType'],['EssayTitle'],['DueDate'],['Title'],['ExamID'],['StudentEmail'],['IsActive'],['UserID']
                    try
                    {
                    // Any conversion failure abandons the whole record: it is logged and the loop
                    // moves on to the next line.
                    for (int x = 0; x < arrRecord.Length; x++)
                    {
                        switch (x)
                        {

                            case 0:
                                remoteExam.Lastname = arrRecord[x].Trim();
                                studentName = arrRecord[x].Trim();
                                break;

                            case 1:
                                remoteExam.InstitutionId = arrRecord[x].Trim();
                                break;

                            case 2:
                                remoteExam.Username = arrRecord[x].Trim();
                                break;

                            case 3:
                                remoteExam.AnonymousNumber = arrRecord[x].Trim();
                                break;

                            case 4:
                                remoteExam.Professor = arrRecord[x].Trim();
                                break;

                            case 5:
                                remoteExam.CourseName = arrRecord[x].Trim();
                                break;

                            case 6:
                                remoteExam.ClassId = arrRecord[x].Trim();
                                break;

                            case 7:
                                remoteExam.ExamPassword = arrRecord[x].Trim();
                                break;

                            case 8:
                                // An empty essay count means 1 and an empty multiple choice count
                                // means 0. A non-numeric count throws and the record is skipped.
                                if (arrRecord[x].Trim() == "")
                                {
                                    remoteExam.EssayCount = 1;
                                }
                                else
                                {
                                    remoteExam.EssayCount = Convert.ToInt32(arrRecord[x].Trim());
                                }
                                break;

                            case 9:
                                if (arrRecord[x].Trim() == "")
                                {
                                    remoteExam.MultipleChoiceCount = 0;
                                }
                                else
                                {
                                    remoteExam.MultipleChoiceCount = Convert.ToInt32(arrRecord[x].Trim());
                                }
                                break;

                            case 10: //DB isSpellCheckEnable
                                if (arrRecord[x].Trim() == "1")
                                {
                                    remoteExam.IsSpellCheck = true;
                                }
                                else
                                {
                                    remoteExam.IsSpellCheck = false;
                                }
                                break;

                            case 11: //database grab examTypeID
                                remoteExam.ExamTypeId = Convert.ToInt32(arrRecord[x].Trim());
                                break;

                            case 12:
                                if (arrRecord[x].Trim() == "1")
                                {
                                    remoteExam.AllowCopyPaste = true;
                                }
                                else
                                {
                                    remoteExam.AllowCopyPaste = false;
                                }
                                break;

                            case 13:
                                break;

                            case 14:
                                // The due date is parsed untrimmed with the current culture's
                                // rules. A value that cannot be parsed skips the record.
                                remoteExam.DueDate = Convert.ToDateTime(arrRecord[x]);
                                break;

                            case 15:
                                remoteExam.Title = arrRecord[x].Trim();
                                break;

                            case 16:
                                remoteExam.ExamId = Convert.ToInt32(arrRecord[x].Trim());
                                break;

                            case 17:
                                remoteExam.StudentEmail = arrRecord[x].Trim();
                                break;

                            case 18:
                                break;

                            case 19:
                                remoteExam.UserId = Convert.ToInt32(arrRecord[x].Trim());
                                break;
                        }//end switch
                    }//end for loop
                    }
                    catch (Exception ex)
                    {
                        // A record that cannot be read is skipped.
                        ErrorLog.RecordError(CLASS_NAME, "Load Encrypted Classes", ex.Message, false);
                        // Skips the availability check and the list add for a record that failed
                        // to parse.
                        continue;
                    }

                    // Only exams whose release time has passed and whose due time is still ahead
                    // are offered. Both comparisons are strict.
                    if (remoteExam.ReleaseDate < DateTime.Now && remoteExam.DueDate > DateTime.Now)
                    {
                        availableExams.Add(remoteExam);
                    }
                }//end if length is 0
            }

            //important to include this line
            AddMockExam(studentName);
        }

        /// <summary>
        /// Add a mock exam for testing
        /// </summary>
        /// <param name="studentName"></param>
        private void AddMockExam(string studentName) {
            // Builds a fixed practice exam with one essay and no multiple choice. It has the
            // temporary student ID and the given name, type 1 and exam ID 0, and uses the school's
            // spell-check and copy settings.
            RemoteExam remoteExam = new RemoteExam();

            //Mock exam
            remoteExam.ClassId = "MockExam_123";
            remoteExam.Professor = "Mock_Prof";
            remoteExam.CourseName = "MockExam";
            remoteExam.Title = "MockExam";
            remoteExam.EssayCount = 1;
            remoteExam.MultipleChoiceCount = 0;
            remoteExam.ExamPassword = "ThePassword";
            remoteExam.AnonymousNumber = GlobalApplicationSettings.TempStudentID;
            remoteExam.Lastname = studentName;
            remoteExam.IsSpellCheck = SessionSettings.SchoolSettings.SpellCheck;
            // Released now and due at DateTime.MaxValue, so it always passes the availability
            // check used for real records.
            remoteExam.ReleaseDate = DateTime.Now;
            remoteExam.DueDate = DateTime.MaxValue;
            remoteExam.AllowCopyPaste = SessionSettings.SchoolSettings.AllowCopy;
            remoteExam.ExamTypeId = 1;
            remoteExam.ExamId = 0;

            availableExams.Add(remoteExam);
        }

        /// <summary>
        /// Turns each local class line into a RemoteExam and hides the password prompt, since
        /// passwords are not asked for with this list. Every non-empty line is added with no
        /// availability filter.
        /// </summary>
        private void LoadClassesToEBB(List<string> plClassLines)
        {
            
            lblEnterPassword.Visible = false;
            examPasswordText.Visible = false;

            foreach (string sLine in plClassLines)
            {
                //Split up the array and load up info to the combo box list
                if (sLine.Length > 0)
                {
                    RemoteExam remoteExam = new RemoteExam();
                    string[] arrRecord = null;
                    // Fields by position: class ID, professor, course name, essay count, multiple
                    // choice count, password, word limit, character limit. Positions 8 to 13 are
                    // read past. For example "LAW101,PROF,Torts,3,10" gives 3 essays and 10
                    // multiple choice questions.
                    arrRecord = sLine.Split(',');
                    remoteExam.ExamTypeId = selectedExam.ExamTypeId;
                    remoteExam.IsSpellCheck = SessionSettings.SchoolSettings.SpellCheck;
                    remoteExam.AllowCopyPaste = SessionSettings.SchoolSettings.AllowCopy;
                    for (int x = 0; x < arrRecord.Length; x++)
                    {
                        switch (x)
                        {

                            case 0:
                                remoteExam.ClassId = arrRecord[x].Trim();
                                break;

                            case 1:
                                remoteExam.Professor = arrRecord[x].Trim();
                                break;

                            case 2:
                                remoteExam.CourseName = arrRecord[x].Trim();
                                break;

                            case 3:
                                // A value that does not parse as an int leaves the count at its
                                // default. The inner try is a second guard around the same
                                // conversion.
                                if (isNumeric(arrRecord[x].Trim()))
                                {
                                    try
                                    {
                                        remoteExam.EssayCount = Convert.ToInt32(arrRecord[x].Trim());
                                    }
                                    catch
                                    {
                                        remoteExam.EssayCount = 0;
                                    }
                                }
                                break;

                            case 4: 
                                if (isNumeric(arrRecord[x].Trim()))
                                {
                                    try
                                    {
                                        remoteExam.MultipleChoiceCount = Convert.ToInt32(arrRecord[x].Trim());
                                    }
                                    catch
                                    {
                                        remoteExam.MultipleChoiceCount = 0;
                                    }
                                }
                                break;

                            case 5: 
                                remoteExam.ExamPassword = arrRecord[x].Trim();
                                break;

                            case 6: //maxlength control in DB
                                if (isNumeric(arrRecord[x].Trim()))
                                {
                                    try
                                    {
                                        remoteExam.WordLimit = Convert.ToInt32(arrRecord[x].Trim());
                                    }
                                    catch
                                    {
                                        remoteExam.WordLimit = 0;
                                    }
                                }
                                break;

                            case 7: // new pass word but this is the 7 index location for minlength control
                                if (isNumeric(arrRecord[x].Trim()))
                                {
                                    try
                                    {
                                        remoteExam.CharacterLimit = Convert.ToInt32(arrRecord[x].Trim());
                                    }
                                    catch
                                    {
                                        remoteExam.CharacterLimit = 0;
                                    }
                                }
                                break;

                            case 8: 
                                break;

                            case 9: 
                                break;

                            case 10: 
                                break;

                            case 11: 
                                break;

                            case 12: 
                                break;

                            case 13: 
                                break;

                        }//end switch
                    }//end for loop
                    // The passcode is cleared, so local exams never bring up the password prompt
                    // in the selection handler.
                    remoteExam.PassCode = null;
                    availableExams.Add(remoteExam);
                }//end if length is 0
            }
        }

        /// <summary>
        /// True when the whole string parses as an Int32, so "3" passes and "3.5" or "" fail.
        /// </summary>
        private bool isNumeric(string value)
        {
            int parsedValue;
            return int.TryParse(value, out parsedValue);
        }
        #endregion

        #region Control Functions

        //p1.1 change the control values based on the class selection
        private void cmbClassNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the chosen exam's details into the fields and makes it the selected exam. It
            // resets selectedExam and hides the due date first, so a failed lookup leaves the
            // school defaults in place. Exceptions, such as an index of -1 or a missing course
            // name, are logged.
            string sCalling = "Combo Index Changed";

            DueDateLabel.Visible = false;
            selectedExam = new RemoteExam();
            selectedExam.AllowCopyPaste = SessionSettings.SchoolSettings.AllowCopy;
            selectedExam.IsSpellCheck = SessionSettings.SchoolSettings.SpellCheck;
            selectedExam.ExamTypeId = defaultExamTypeId;

            // With no loaded exams, for example the "Practice" fallback or a class added by hand,
            // the defaults set above stay and nothing else changes.
            if (cmbClassNumber.SelectedIndex > availableExams.Count || availableExams.Count<1)
                return;

            try
            {
                btnStartExam.Enabled = true;
                lblEnterPassword.Visible = false;
                examPasswordText.Visible = false;
                // The password box is shown only in API mode and only when the exam has a
                // non-blank passcode. Its label is moved onto the box's row.
                if (SessionSettings.AppSettings.IsApi && availableExams[cmbClassNumber.SelectedIndex].PassCode != null && availableExams[cmbClassNumber.SelectedIndex].PassCode.Trim().Length>0)
                {
                    lblEnterPassword.Visible = true;
                    examPasswordText.Visible = true;
                    lblEnterPassword.Top = examPasswordText.Top;
                }

                if (availableExams[cmbClassNumber.SelectedIndex].CourseName.Length > 0)
                {
                    txtClassName.Text = availableExams[cmbClassNumber.SelectedIndex].CourseName;
                }

                if (availableExams[cmbClassNumber.SelectedIndex].Professor.Length > 0)
                {
                    txtProfName.Text = availableExams[cmbClassNumber.SelectedIndex].Professor;
                }

                //if the number of essays are 0 dont display anything
                if (availableExams[cmbClassNumber.SelectedIndex].EssayCount.ToString().Length > 0)
                {
                    // An essay count of 0 leaves the box empty, which ValidateQuestion then
                    // rejects.
                    if (availableExams[cmbClassNumber.SelectedIndex].EssayCount == 0)
                    {
                        txtNumberOfQuestions.Text = "";
                    }
                    else {
                        txtNumberOfQuestions.Text = availableExams[cmbClassNumber.SelectedIndex].EssayCount.ToString();
                    }
                }

                if (availableExams[cmbClassNumber.SelectedIndex].Lastname != null &&
                    availableExams[cmbClassNumber.SelectedIndex].Lastname.Length > 0)
                {
                    if (string.IsNullOrEmpty(txtNameField.Text))
                    {
                        txtNameField.Text = removeBreakLine(availableExams[cmbClassNumber.SelectedIndex].Lastname);
                    }
                }

                //Multiple choice questions   v4.0.0.2
                if (availableExams[cmbClassNumber.SelectedIndex].MultipleChoiceQuestions != null &&
                    availableExams[cmbClassNumber.SelectedIndex].MultipleChoiceQuestions.Count > 0)
                {
                    // Exams that come with their own questions fix the multiple choice count to
                    // the question count and lock the box. Otherwise the box is unlocked and shows
                    // the exam's count.
                    txtNumberOfMultiChoice.Text = availableExams[cmbClassNumber.SelectedIndex].MultipleChoiceQuestions.Count.ToString();
                    multipleChoiceQuestions = availableExams[cmbClassNumber.SelectedIndex].MultipleChoiceQuestions;
                    txtNumberOfMultiChoice.Enabled = false;
                } else {
                    multipleChoiceQuestions = new List<MultipleChoiceQuestion>();
                    txtNumberOfMultiChoice.Enabled = true;
                    if (availableExams[cmbClassNumber.SelectedIndex].MultipleChoiceCount.ToString().Length > 0)
                    {
                        txtNumberOfMultiChoice.Text = availableExams[cmbClassNumber.SelectedIndex].MultipleChoiceCount.ToString();
                    }
                }
                

                if (availableExams[cmbClassNumber.SelectedIndex].AnonymousNumber != null &&
                    availableExams[cmbClassNumber.SelectedIndex].AnonymousNumber.Trim().Length > 0)
                {
                    txtAnonymousNumber.Text = availableExams[cmbClassNumber.SelectedIndex].AnonymousNumber.Trim();
                }

                if (availableExams[cmbClassNumber.SelectedIndex].ClassId != null &&
                    availableExams[cmbClassNumber.SelectedIndex].ClassId.Length > 0)
                {
                    txtClassNumber.Text = availableExams[cmbClassNumber.SelectedIndex].ClassId;
                }

                //p1.4.7 add the options that need to be read from the classes.txt file
                //p1.4.11 change this from if to if else so it cannot be overwritten if it does not exist
                selectedExam = availableExams[cmbClassNumber.SelectedIndex];


                //Reset the exam type as it if is 0 else it will not display if the exam type is 0
                if (!SessionSettings.AppSettings.IsApi)
                {
                    // selectedExam now refers to the list entry itself, so forcing the default
                    // type here, and the clamping below, also change that entry in availableExams.
                    selectedExam.ExamTypeId = defaultExamTypeId;
                }

                // The title is set before the range check, so types outside 1 to 4 leave the
                // previous banner text.
                setExamTitle(selectedExam.ExamTypeId);


                // Any type outside 1 to 4, such as 0 or 99, is stored as 1 from here on.
                if (selectedExam.ExamTypeId < 1 || selectedExam.ExamTypeId > 4)
                {
                    selectedExam.ExamTypeId = 1;
                }

                //p1.4.11 disable the start button if we are using in class blocked with an exam in the recovery queue
                if (GlobalApplicationSettings.IsExamRecovery)
                {
                    // When an exam is waiting in the recovery queue, starting a type 1 or 2 exam
                    // is blocked by disabling the button until another course is picked.
                    if (selectedExam.ExamTypeId == 1 || selectedExam.ExamTypeId == 2 || selectedExam.ExamTypeId == 99)
                    {
                        MessageBox.Show("There is an in class exam in the recovery queue, so this exam has been disabled.");
                        btnStartExam.Enabled = false;
                    }//end if reg invalid blocked take home type
                }
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError(CLASS_NAME, sCalling, ex.Message, false);
            }
        }

        /// <summary>
        /// Sets the banner text and colour for types 1 to 4. Any other value leaves the label as it
        /// was.
        /// </summary>
        private void setExamTitle(int examType) {
            if (examType == 1)
            {
                lblExamType.Text = "BLOCKED";
                lblExamType.ForeColor = Color.Red;
            }

            if (examType == 2)
            {
                lblExamType.Text = "UNBLOCKED";
                lblExamType.ForeColor = Color.Green;
            }

            if (examType == 3)
            {
                lblExamType.Text = "TAKEHOME";
                lblExamType.ForeColor = Color.Blue;
            }

            if (examType == 4)
            {
                lblExamType.Text = "SECURE NOTES";
                lblExamType.ForeColor = Color.Orange;
            }
        }

        private void txtExamPermit_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Runs before the pressed key's character reaches the box, so each keystroke cleans the
        /// text typed so far.
        /// </summary>
        private void txtClassNumber_KeyDown(object sender, KeyEventArgs e)
        {
            ReplaceText(txtClassNumber);
        }

        /// <summary>
        /// Removes spaces, path separators, file-name-unsafe characters and all bracket kinds from
        /// the box, so "CS 101.(A)" becomes "CS101A". Each Replace reassigns Text, which moves the
        /// caret.
        /// </summary>
        private void ReplaceText(TextBox theTextBox)
        {
            theTextBox.Text = theTextBox.Text.Replace(" ", "");
            theTextBox.Text = theTextBox.Text.Replace("/", "");
            theTextBox.Text = theTextBox.Text.Replace(".", "");
            theTextBox.Text = theTextBox.Text.Replace("\\", "");
            theTextBox.Text = theTextBox.Text.Replace("|", "");
            theTextBox.Text = theTextBox.Text.Replace(":", "");
            theTextBox.Text = theTextBox.Text.Replace("?", "");
            theTextBox.Text = theTextBox.Text.Replace("<", "");
            theTextBox.Text = theTextBox.Text.Replace(">", "");
            theTextBox.Text = theTextBox.Text.Replace("\"", "");
            theTextBox.Text = theTextBox.Text.Replace("*", "");

            theTextBox.Text = theTextBox.Text.Replace("(", "");
            theTextBox.Text = theTextBox.Text.Replace("[", "");
            theTextBox.Text = theTextBox.Text.Replace("{", "");
            theTextBox.Text = theTextBox.Text.Replace(")", "");
            theTextBox.Text = theTextBox.Text.Replace("]", "");
            theTextBox.Text = theTextBox.Text.Replace("}", "");
        }


        /// <summary>
        /// Replaces unsafe characters with underscores instead of removing them, so "A:B C" becomes
        /// "A_B_C". The final regex pass catches any other invalid file name character.
        /// </summary>
        private string FinalReplaceText(string theTextBox)
        {
            theTextBox = theTextBox.Replace(" ", "_");
            theTextBox = theTextBox.Replace("/", "_");
            theTextBox = theTextBox.Replace(".", "_");
            theTextBox = theTextBox.Replace("\\", "_");
            theTextBox = theTextBox.Replace("|", "_");
            theTextBox = theTextBox.Replace(":", "_");
            theTextBox = theTextBox.Replace("?", "_");
            theTextBox = theTextBox.Replace("<", "_");
            theTextBox = theTextBox.Replace(">", "_");
            theTextBox = theTextBox.Replace("\"_", "_");
            theTextBox = theTextBox.Replace("*", "_");

            // Any remaining character that is not allowed in a file name, including a lone double
            // quote, becomes "_".
            string badChars = new string(Path.GetInvalidFileNameChars());
            Regex r = new Regex(string.Format("[{0}]", Regex.Escape(badChars)));
            theTextBox = r.Replace(theTextBox, "_");

            return theTextBox;
        }

        /// <summary>
        /// Runs every check in turn and starts the exam only if all of them pass. The button is
        /// disabled at once and re-enabled on every failed check, so one click leads to at most one
        /// start.
        /// </summary>
        private void btnStartExam_Click(object sender, EventArgs e)
        {
            btnStartExam.Enabled = false;

            //v4.0.0.2
            if (selectedExam.ExamTypeId == 99 || selectedExam.ExamTypeId == 0)
            {
                // Types 99 and 0 are treated as type 1, which means the lockdown and split-screen
                // rules below apply to them.
                selectedExam.ExamTypeId = 1;
            }

            // Only a visible and enabled password box is checked, which in practice means an API
            // exam with a passcode.
            if (examPasswordText.Visible && examPasswordText.Enabled)
            {
                if (!checkPassword(examPasswordText.Text))
                {
                    MessageBox.Show("Incorrect password.", "DorreLia", MessageBoxButtons.OK);
                    btnStartExam.Enabled = true;
                    return;
                }
            }

            // Field values are checked before the counts, so a blank field is reported before any
            // count question is asked.
            if (!ValidateValues())
            {
                btnStartExam.Enabled = true;
            }
            else if (!ValidateQuestion())
            {
                btnStartExam.Enabled = true;
            }
            else
            {
                if (cmbDriveBox.Visible)
                {
                    // The drive text is read here, so both drive checks below test what is in the
                    // box at the moment of the click.
                    driveLetter = cmbDriveBox.Text;
                    if (!ValidateSaveDrive())
                    {
                        btnStartExam.Enabled = true;
                        return;
                    }

                    if (!ValidateSpaceAvailable())
                    {
                        btnStartExam.Enabled = true;
                        return;
                    }
                }

                //v4.0.0.2 Check for a split screen
                if (SystemInformation.WorkingArea.Width + 200 < SystemInformation.PrimaryMonitorSize.Width && selectedExam.ExamTypeId == 1)  
                {
                    // For type 1 exams, a working area more than 200 pixels narrower than the
                    // primary monitor counts as a split screen. For example, 960 + 200 < 1920
                    // blocks the start, but 1920 + 200 does not.
                    MessageBox.Show("DorreLia cannot be operated when a split screen is detected. You must close the split screen or snap to continue.", "DorreLia", MessageBoxButtons.OK);
                    btnStartExam.Enabled = true;
                    return;
                }
 

                // Type 1 locks the computer down: it saves the current system settings, changes
                // the mouse settings, restarts Explorer, then locks down with the session's
                // kill-process setting and the exam's zoom flag. If the lockdown fails the start
                // is stopped.
                if (selectedExam.ExamTypeId == 1)
                {
                    pLockDown.GetSystemSettings();
                    pLockDown.ChangeMouseSettings();

                    //enable this so the system changes the registry keys regardless
                    RestartExplorer pExplorerRestart = new RestartExplorer();
                    pExplorerRestart.Restart();
                    
                    pLockDown.LockDownComputer(SessionSettings.KillProcesses, (bool)selectedExam.AllowZoom);
                    if (!pLockDown.LockDownSuccessful) {
                        MessageBox.Show("DorreLia was unable to lock down your computer, contact your schools technology staff for help.", "DorreLia", MessageBoxButtons.OK);
                        btnStartExam.Enabled = true;
                        return;
                    }
                }

                // A fresh ExamInformation replaces any earlier one, including the one
                // LoadFileToList may have created, so every start begins from clean state.
                pExamInformation = new ExamInformation();
                pExamInformation.RemovableDriveLetter = driveLetter;

                //Check if the api exam is able to start
                if (SessionSettings.AppSettings.IsApi)
                {
                    // In API mode the server has to reply with exactly "true" to the posted exam
                    // before anything is written. Any other reply ends the start here.
                    string apiResponse = ApiService.ApiPost(SessionSettings.AppSettings.APIUrl + "/api/software/exam/start", JsonConvert.SerializeObject(selectedExam));
                    if (apiResponse != "true")
                    {
                        // A blocked exam locked the computer down above; it is undone here.
                        if (selectedExam.ExamTypeId == 1) pLockDown.UnlockComputer();
                        btnStartExam.Enabled = true;
                        MessageBox.Show("Exam is currently unavailable.", "DorreLia", MessageBoxButtons.OK);
                        return;
                    }
                }

                // WriteValues runs only after every check and the API approval, so a refused start
                // leaves no half-filled exam data.
                WriteValues();

                //v4.0.0.2 Log Exam
                SessionSettings.ExamSettings = selectedExam;
                // The selected exam becomes the session's exam record, tagged with a new GUID, the
                // device make and model, the OS version string and the IP address.
                Guid gid = Guid.NewGuid();
                DeviceService deviceService = new DeviceService();
                SessionSettings.ExamSettings.GUID = gid.ToString();
                SessionSettings.ExamSettings.Computer = deviceService.Manufacturer + " " + deviceService.Model;
                SessionSettings.ExamSettings.ComputerOS = Environment.OSVersion.VersionString;
                SessionSettings.ExamSettings.IPAddress = deviceService.GetIPAddress();
                

                //Set use email address
                if (SessionSettings.SchoolSettings.NameFieldVisible && SessionSettings.SchoolSettings.StudentNameLabel == "Email")
                {
                    // When the name field is shown and labelled exactly "Email", the student name
                    // is treated as an email address.
                    pExamInformation.UseEmailAddress = true;
                }

                // The folder named in BackupFileName is created. Setting exited and hiding the
                // control signals that the exam can begin.
                CreateExamFolder();
                exited = true;
                this.Visible = false;
            }
        }

        //make sure the pass code is right
        private bool CheckPassCode(string inputPassCode)
        {
            // Exact, case-sensitive match against the selected exam's passcode, with no trimming.
            if (inputPassCode == selectedExam.PassCode)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts the input in one of two ways. While examPassword still holds its starting value,
        /// it compares the trimmed input with the selected exam's trimmed passcode. Otherwise it
        /// compares the MD5 of the input with examPassword.
        /// </summary>
        private bool checkPassword(string passwordInput)
        {
            // Plain comparison path. A null PassCode on the selected exam would throw here, which
            // is why the password box is only shown when a passcode exists.
            if (examPassword.Trim() == "EPASSWORDBB") {
                    if (selectedExam.PassCode.Trim() == passwordInput.Trim())
                    {
                        return true;
                    }
                    else
                        return false;
            } else {
                // Hash path: a hash of "" from GetMd5Hash never equals a stored 32-character hash,
                // so a hashing failure is a rejection.
                String hash = "";
                using (MD5 md5Hash = MD5.Create())
                {

                    hash = GetMd5Hash(md5Hash, passwordInput);
                }

                if (hash == examPassword.Trim())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the MD5 of the UTF-8 bytes as 32 lowercase hex characters, or "" if hashing
        /// throws.
        /// </summary>
        string GetMd5Hash(MD5 md5Hash, string input)
        {

            // Convert the input string to a byte array and compute the hash.
            try
            {
                // Hashes the input's UTF-8 bytes, so non-ASCII passwords hash the same on every
                // machine.
                byte[] data = md5Hash.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));

                // Create a new Stringbuilder to collect the bytes
                // and create a string.
                System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                // Loop through each byte of the hashed data 
                // and format each one as a hexadecimal string.
                for (int i = 0; i < data.Length; i++)
                {
                    // "x2" writes two lowercase hex digits per byte, so byte 0x0A becomes "0a" and
                    // the 16 bytes become 32 characters.
                    sBuilder.Append(data[i].ToString("x2"));
                }

                // Return the hexadecimal string.
                return sBuilder.ToString();
            }
            catch
            {
                return "";
            }
        }

        // Verify a hash against a string.
        bool VerifyMd5Hash(MD5 md5Hash, string input, string hash)
        {
            // Hash the input.
            string hashOfInput = GetMd5Hash(md5Hash, input);

            // Create a StringComparer an compare the hashes.
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;

            // The comparison ignores case, so an uppercase stored hash still matches the lowercase
            // output of GetMd5Hash.
            if (comparer.Compare(hashOfInput, hash) == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Opens the add-class pop-up and disables this control until the pop-up hides itself. The
        /// handler is attached before Show so the close is not missed.
        /// </summary>
        private void cmdAddClass_Click(object sender, EventArgs e)
        {
            
            //using 1 as default opens the introduction form
            PopUpForm popUpForm = new PopUpForm(1, SessionSettings.DPISettings); //this is the init popuptype
            popUpForm.Visible = true;
            popUpForm.VisibleChanged += new EventHandler(PopUpVisibleChanged);
            popUpForm.Show();
            this.Enabled = false;

        }

        /// <summary>
        /// Reacts only when the pop-up becomes hidden: it re-enables this control, adds the entered
        /// course to the drop-down unless the pop-up was cancelled, and disposes the form so a new
        /// one is made next time.
        /// </summary>
        private void PopUpVisibleChanged(object sender, EventArgs e)
        {
            PopUpForm senderForm = (PopUpForm)sender;

            if (!senderForm.Visible)
            {
                // The added course has no matching entry in availableExams, so selecting it leaves
                // the default exam settings.
                this.Enabled = true;
                if (!senderForm.Canceled)
                {
                    //pick up the value from the form and bring the info back to the form
                    cmbClassNumber.Items.Add(senderForm.inputCourse);
                }
                //dispose of the form so we cannot get to it again (this is on purpose since it gets created each time we 
                //need to reset the controls to default and reset registry and tables
                senderForm.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Setting SuppressKeyPress to true stops the key from reaching the box.
        /// </summary>
        private void txtNumberOfQuestions_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = numbersOnly(sender, e);
        }

        /// <summary>
        /// Returns true when the key should be blocked. Arrow and page keys always pass, and a key
        /// code that maps to a letter, symbol, whitespace or punctuation character is blocked
        /// unless Ctrl, Alt or Shift is held. Ctrl+V is allowed only when the clipboard holds
        /// digits alone.
        /// </summary>
        private bool numbersOnly(object sender, KeyEventArgs e)
        {
            // Navigation keys return false before the character test, so moving the caret is never
            // blocked.
            switch ((int)e.KeyCode)
            {
                case (char)Keys.PageUp:
                case (char)Keys.PageDown:
                case (char)Keys.Left:
                case (char)Keys.Right:
                case (char)Keys.Up:
                case (char)Keys.Down:
                    return false;
            }

            // The key code is treated as a character. The digit keys D0–D9 are codes 48–57, which
            // map to '0'–'9' and pass, and Backspace (8) is a control character that also passes.
            char c = (char)(int)e.KeyCode;
            // Any modifier makes the letter test below not apply. Ctrl+V is then handled
            // separately.
            bool ctrlPressed = e.Control || e.Alt || e.Shift;
            bool isEnglishAlphabetLetter =
                char.IsLetter(c) ||
                char.IsSymbol(c) ||
                char.IsWhiteSpace(c) ||
                char.IsPunctuation(c);

            // Space (32) and Enter (13) map to whitespace and are blocked here along with letters.
            if (!ctrlPressed && isEnglishAlphabetLetter)
                return true;
            // check clipboard for accepted format (only numbers) :
            else if (e.Control && e.KeyCode == Keys.V)
            {
                // A clipboard of "12" passes. "1a" is blocked because its digits-only copy "1"
                // differs from it. An empty clipboard also passes.
                string clip = Clipboard.GetText();
                string digits = "";
                for (int i = 0; i < clip.Length; i++)
                {
                    if (char.IsDigit(clip[i]))
                        digits += clip[i];
                }

                // clip contains something other than digits :
                if (digits != clip)
                {
                    return true;
                }
                else
                    return false;

            }
            else
                return false;
        }

        /// <summary>
        /// Same digit filter as the essay count box.
        /// </summary>
        private void txtNumberOfMultiChoice_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = numbersOnly(sender, e);
        }

        /// <summary>
        /// to check if the decrypt file is ready (has been decrypted)
        /// since we are not licensed to use ftp or something else to 
        /// carry the file over no way to know when the file is done
        /// was going with the semaphore method but to carry the result
        /// back for 20 minutes would not be feasiable 10/12/13
        /// </summary>
        /// <param name="sFilename"></param>
        /// <returns></returns>
        private bool isFileReady(String sFilename)
        {
        // If the file can be opened for exclusive access it means that the file
        // is no longer locked by another process.
            try
            {
                // An exclusive open fails while another process holds the file, and an empty file
                // counts as not ready too. Any exception, including a missing file, returns false.
                using (FileStream inputStream = File.Open(sFilename, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    if (inputStream.Length > 0)
                    {
                        return true;
                    }
                    else
                        return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Cleans the exam ID as the student types, on key release, so the character just typed is
        /// included.
        /// </summary>
        private void txtAnonymousNumber_KeyUp(object sender, KeyEventArgs e)
        {
            ReplaceText(txtAnonymousNumber);
            // Each assignment to Text in ReplaceText moves the caret away from the end, so it is
            // put back at the end and typing can continue.
            txtAnonymousNumber.SelectionStart = txtAnonymousNumber.TextLength;
        }
    }
}
