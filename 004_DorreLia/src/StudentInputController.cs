/*
 * Runs the student sign-in screen: it fills an exam drop-down from SessionSettings.AvailableExams
 * (a saved settings file or a comma-separated classes.txt), copies the chosen exam into the form,
 * validates the student's entries and starts the exam. ExamDropDownAction points
 * SessionSettings.ExamSettings at the chosen exam. IsInputInformationValid, ValidateValues and
 * ValidateQuestion then write the student's details and counts into that object. StartExam needs
 * accessibility trust, valid input and, in API mode, a server go-ahead before it ends listed
 * processes, records device details, segues to the exam and closes this window. The
 * CloseApplication flag decides whether closing this view quits the app.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using AppKit;
using Foundation;
using DorreLia.Controls;
using DorreLia.Logic;
using DorreLia.Models;
using DorreLia.Services;
using CoreGraphics;

namespace DorreLia
{
    /// <summary>
    /// Registers the class with the Objective-C runtime under this name, so a storyboard scene that
    /// names StudentInputController is backed by an instance of this class.
    /// </summary>
    [Register("StudentInputController")]
    public class StudentInputController : NSViewController
    {
        RemoteExam selectedExam = new RemoteExam();
        #region Constructors

        // Called when created from unmanaged code
        public StudentInputController (IntPtr handle) : base (handle)
		{
		}
        #endregion

        #region Outlets
        /// <summary>
        /// Outlets are connected by the storyboard. The methods below read, move and hide them
        /// without null checks; only ReleaseDesignerOutlets tests for null.
        /// </summary>
        [Outlet]
        NSButton AddButtonOutlet { get; set; }

        [Outlet]
        NSTextField CourseNameLabel { get; set; }

        [Outlet]
        NSTextField CourseNameText { get; set; }

        [Outlet]
        NSTextField CourseProfessorLabel { get; set; }

        /// <summary>
        /// The exam combo box. Its items come from a data source over
        /// SessionSettings.AvailableExams. Its StringValue can also be text that matches no item,
        /// which ExamDropDownAction treats as a new, blank exam.
        /// </summary>
        [Outlet]
        NSComboBox ExamDropboxOutlet { get; set; }

        [Outlet]
        NSTextField ExamEssayCount { get; set; }

        [Outlet]
        NSTextField ExamMultipleChoiceCount { get; set; }

        [Outlet]
        NSTextField ExamNameLabel { get; set; }

        [Outlet]
        NSTextField ExamPasswordLabel { get; set; }

        /// <summary>
        /// Shown only when the chosen exam has a non-blank PassCode (see ExamDropDownAction).
        /// IsInputInformationValid checks it only while it is visible and editable.
        /// </summary>
        [Outlet]
        NSSecureTextField ExamPasswordText { get; set; }

        [Outlet]
        NSTextField ExamTypeLabel { get; set; }

        [Outlet]
        NSTextField MulitpleChoiceLabelOutlet { get; set; }

        [Outlet]
        NSTextField NumberOfEssayLabelOutlet { get; set; }

        [Outlet]
        NSTextField ProfessorNameText { get; set; }

        [Outlet]
        NSButton StartExamOutlet { get; set; }

        [Outlet]
        NSTextField StudentExamNumberLabel { get; set; }

        [Outlet]
        NSTextField StudentExamNumberText { get; set; }

        [Outlet]
        NSTextField StudentNameLabel { get; set; }

        [Outlet]
        NSTextField StudentNameText { get; set; }
        #endregion

        /// <summary>
        /// Order matters here. GetExams fills SessionSettings.AvailableExams before
        /// LoadStudentInput builds the drop-down data source from it, and SetExamType reads
        /// ExamSettings after both.
        /// </summary>
        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            // In API mode the add-exam button is hidden, so the student can pick only exams
            // already in the list.
            if (SessionSettings.AppSettings.IsApi)
            {
                AddButtonOutlet.Hidden = true;
            }

            // Both count fields get a NumberOnlyFormatter. ValidateQuestion still re-checks their
            // text with IsNumeric and falls back to defaults when it fails.
            ExamEssayCount.Formatter = new Controls.NumberOnlyFormatter();
            ExamMultipleChoiceCount.Formatter = new Controls.NumberOnlyFormatter();

            GetExams();
            LoadStudentInput();
            SetExamType();
            // The delegate must be an EBBNSTextFieldDelegate so its StudentExamIdInputValueChanged
            // event can be hooked. The cast back is needed because the Delegate property does not
            // expose that event.
            StudentExamNumberText.Delegate = new EBBNSTextFieldDelegate();
            var dg = StudentExamNumberText.Delegate as EBBNSTextFieldDelegate;
            dg.StudentExamIdInputValueChanged += Dg_StudentExamIdInputValueChanged;
            // Sets the Tab order: name, exam drop-down, add button, student ID, course, professor,
            // essay count, multiple-choice count, password, start button. The chain ends at the
            // start button and does not loop back to the name field.
            StudentNameText.NextKeyView = ExamDropboxOutlet;
            ExamDropboxOutlet.NextKeyView = AddButtonOutlet;
            AddButtonOutlet.NextKeyView = StudentExamNumberText;
            StudentExamNumberText.NextKeyView = CourseNameText;
            CourseNameText.NextKeyView = ProfessorNameText;
            ProfessorNameText.NextKeyView = ExamEssayCount;
            ExamEssayCount.NextKeyView = ExamMultipleChoiceCount;
            ExamMultipleChoiceCount.NextKeyView = ExamPasswordText;
            ExamPasswordText.NextKeyView = StartExamOutlet;
        }
        /// <summary>
        /// Runs on each change to the student ID field and rewrites its text, dropping every
        /// character other than ASCII letters, digits, space and hyphen. For example, 'AB_12#3'
        /// becomes 'AB123'.
        /// </summary>
        void Dg_StudentExamIdInputValueChanged(object sender, EventArgs e)
        {
            var rgx = new Regex("[^a-zA-Z0-9 -]");
            string cleanString = rgx.Replace(StudentExamNumberText.StringValue, "");
            // Only one character is removed per change. When a keystroke pushes the text one past
            // StudentExamIDMaxLength (11 characters with a limit of 10), the last character is
            // dropped and 10 remain.
            if (cleanString.Length > SessionSettings.SchoolSettings.StudentExamIDMaxLength)
            {
                cleanString = cleanString.Remove(cleanString.Length - 1, 1);
            }
            StudentExamNumberText.StringValue = cleanString; 
        }
        /// <summary>
        /// Fills SessionSettings.AvailableExams only when a download URL is configured; with an
        /// empty URL the list is left as it is. AutoLoadCourseList selects the saved exam settings
        /// file, and otherwise classes.txt is read.
        /// </summary>
        void GetExams()
        {
            //Check to see if we are server load or loading from file.
            //if using the file we want the options here so we can know if this was pulled remotely.
            if (SessionSettings.SchoolSettings.DownloadExamsURL != "")
            {
                if (SessionSettings.SchoolSettings.AutoLoadCourseList)
                {
                    //You have to reload the exam list and exclude any past due dates.
                    if (SessionSettings.AvailableExams.Count == 0)
                    {
                        // The settings file is loaded only while the list is empty. Exams whose
                        // DueDate has passed are removed, and the filtered list is written back,
                        // so expired exams are also gone from the file.
                        var ls = new LoadExamSettingsService();
                        SessionSettings.AvailableExams = ls.OpenSettingsFile();
                        SessionSettings.AvailableExams.RemoveAll(x => x.DueDate < DateTime.Now);
                        ls.SaveSettingsFile(SessionSettings.AvailableExams);
                    }
                }
                else
                {
                    LoadClassesFromFile();
                }
            }
        }
        
        /// <summary>
        /// Reads classes.txt from the application settings folder. It keeps only lines that contain
        /// a comma and do not contain the section marker; blank lines have no comma and drop out.
        /// </summary>
        void LoadClassesFromFile()
        {
            string sLine = null;
            var plClassLines = new List<string>();
            try
            {
                if (File.Exists(Folders.EBBApplicationSettings + "/" + "classes.txt"))
                {
                    using (var oObjectStreamReader = new StreamReader(Path.Combine(Folders.EBBApplicationSettings, "classes.txt")))
                    {
                        // Peek returns -1 at the end of the stream, which ends the loop. ReadLine
                        // strips the line ending before the checks.
                        while (oObjectStreamReader.Peek() >= 0)
                        {
                            sLine = oObjectStreamReader.ReadLine();
                            if (!sLine.Contains("--[Classes]--") && sLine.Contains(",") && sLine.Length > 0)
                            {
                                plClassLines.Add(sLine);
                            }
                        }
                    }
                }
                // Nothing is added when the file is missing or has no qualifying line.
                if (plClassLines.Count > 0)
                {
                    LoadClassesToEBB(plClassLines);
                }
            }
            catch (Exception ex)
            {
                // Any read or parse error is logged with the exception message and swallowed.
                // Exams that LoadClassesToEBB added before the error stay in the list.
                ErrorLogService.WriteErrorLog("Student Input", "Read Classes", ex.Message);
                return;
            }
         }
        /// <summary>
        /// Turns each comma-separated line into a RemoteExam appended to
        /// SessionSettings.AvailableExams. Columns: 0 class ID, 1 professor, 2 course name, 3 essay
        /// count, 4 multiple-choice count, 5 password, 6 word limit, 7 character limit; columns 8
        /// and up are ignored. Each value is trimmed, so 'LAW101, Prof, Contracts, 3, 20, pw, 500,
        /// 0' gives ClassId 'LAW101', EssayCount 3, MultipleChoiceCount 20, WordLimit 500 and
        /// CharacterLimit 0.
        /// </summary>
        void LoadClassesToEBB(List<string> plClassLines)
        {
            foreach (string sLine in plClassLines)
            {
                if (sLine.Length > 0)
                {
                    var eTest = new RemoteExam();
                    var lsClassLine = new string[] { };
                    // A line with fewer columns leaves the later properties at their RemoteExam
                    // defaults, because the loop below only visits indexes that exist.
                    lsClassLine = sLine.Split(',');

                    // When the school lets students choose the exam type, each new entry copies
                    // the type of the current ExamSettings. Otherwise it gets type 1, which
                    // SetExamType labels BLOCKED.
                    if (SessionSettings.SchoolSettings.SelectExamType)
                    {
                        eTest.ExamTypeId = SessionSettings.ExamSettings.ExamTypeId;
                    }
                    else
                    {
                        eTest.ExamTypeId = 1;
                    }
                    eTest.IsSpellCheck = SessionSettings.SchoolSettings.SpellCheck;
                    eTest.AllowCopyPaste = SessionSettings.SchoolSettings.AllowCopy;

                    for (var x = 0; x < lsClassLine.Length; x++)
                    {
                        switch (x)
                        {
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
                            case 0:
                                eTest.ClassId = lsClassLine[x].Trim();
                                break;
                            case 1:
                                eTest.Professor = lsClassLine[x].Trim();
                                break;
                            case 2:
                                eTest.CourseName = lsClassLine[x].Trim();
                                break;
                            case 3:
                                // Numeric columns are parsed only when int.TryParse accepts the
                                // trimmed text. Text such as 'three', or a value beyond int range,
                                // leaves the property unchanged and does not fail the line.
                                if (IsNumeric(lsClassLine[x].Trim()))
                                {
                                    try
                                    {
                                        eTest.EssayCount = Convert.ToInt32(lsClassLine[x].Trim());
                                    }
                                    catch
                                    {
                                        eTest.EssayCount = 1;
                                    }
                                }
                                break;
                            case 4:
                                if (IsNumeric(lsClassLine[x].Trim()))
                                {
                                    try
                                    {
                                        eTest.MultipleChoiceCount = Convert.ToInt32(lsClassLine[x].Trim());
                                    }
                                    catch
                                    {
                                        eTest.MultipleChoiceCount = 0;
                                    }
                                }
                                break;
                            case 5:
                                eTest.ExamPassword = lsClassLine[x].Trim();
                                break;
                            case 6:
                                if (IsNumeric(lsClassLine[x].Trim()))
                                {
                                    try
                                    {
                                        eTest.WordLimit = Convert.ToInt32(lsClassLine[x].Trim());
                                    }
                                    catch
                                    {
                                        eTest.WordLimit = 0;
                                    }
                                }
                                break;
                            case 7:
                                if (IsNumeric(lsClassLine[x].Trim()))
                                {
                                    try
                                    {
                                        eTest.CharacterLimit = Convert.ToInt32(lsClassLine[x].Trim());
                                    }
                                    catch
                                    {
                                        eTest.CharacterLimit = 0;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    //Set Other Values
                    eTest.Title = eTest.ClassId;
                    // Entries are appended to whatever AvailableExams already holds; nothing here
                    // removes earlier entries or looks for an existing ClassId.
                    SessionSettings.AvailableExams.Add(eTest);
                }
            }
        }
        /// <summary>
        /// True only for text that int.TryParse accepts with its default style, which allows
        /// surrounding whitespace and a sign. '12' and ' -3' pass; '', '1.5' and '1,000' fail.
        /// </summary>
        bool IsNumeric(string value)
        {
            int output;
            return int.TryParse(value, out output);
        }
        public override NSObject RepresentedObject
        {
            get
            {
                return base.RepresentedObject;
            }
            set
            {
                base.RepresentedObject = value;
            }
        }
        /// <summary>
        /// Asks the API to start the exam by posting the typed password, ExamId and UserId as JSON.
        /// Only a returned string exactly equal to 'true' counts as success; any other reply shows
        /// a notice and returns false.
        /// </summary>
        bool IsExamStillAvailableServer()
        {
            //We need to check to see if the exam is still available.
            //We need to ask the API.
            RemoteExam ex = new RemoteExam();
            ex.PassCode = ExamPasswordText.StringValue;
            ex.ExamId = SessionSettings.ExamSettings.ExamId;
            ex.UserId = SessionSettings.ExamSettings.UserId;

            var json = ApiService.ApiPost(SessionSettings.AppSettings.APIUrl + "/api/software/exam/start", Newtonsoft.Json.JsonConvert.SerializeObject(ex));
            if (json != "true")
            {
                NotificationService.Notify("DorreLia", "Exam is no longer available or it has already been started.");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Collects process names and hands them to
        /// ProcessManagerService.TerminateUnsecureProcesses. One name is added only when the exam's
        /// AllowZoom is false. StartExam calls this only for exam type 1, and the log entry is
        /// written after the call returns.
        /// </summary>
        void TerminateProcesses()
        {
            var unsecureProcesses = new List<string>();
            unsecureProcesses.Add("remoting_me2me_host");
            if (!SessionSettings.ExamSettings.AllowZoom)
            {
                unsecureProcesses.Add("zoom.us");
            }
            unsecureProcesses.Add("NetAuthAgent");
            unsecureProcesses.Add("logmein");
            unsecureProcesses.Add("teamviewer");
            unsecureProcesses.Add("Zoho");
            unsecureProcesses.Add("teams");
            ProcessManagerService.TerminateUnsecureProcesses(unsecureProcesses);
            ErrorLogService.WriteErrorLog("Processes Terminated", "Exam Lock", "Non-Error");
        }
        /// <summary>
        /// Applies school settings to the form: label texts, whether the name field is visible, the
        /// drop-down data source, the essay label, the multiple-choice fields, and a row
        /// rearrangement for one school.
        /// </summary>
        void LoadStudentInput()
        {
            //This will setup the student input portion of the program. 
            //step 1 - set all the Settable labels
            CourseNameLabel.StringValue = SessionSettings.SchoolSettings.CourseNameLabel;
            CourseProfessorLabel.StringValue = SessionSettings.SchoolSettings.ProfessorNameLabel;
            ExamNameLabel.StringValue = SessionSettings.SchoolSettings.ExamNameLabel;
            StudentExamNumberLabel.StringValue = SessionSettings.SchoolSettings.StudentExamIDLabel;
            StudentNameLabel.StringValue = SessionSettings.SchoolSettings.StudentNameLabel;
            StudentNameLabel.Hidden = false;
            // The name label and box are shown or hidden together. ValidateValues and
            // IsInputInformationValid decide whether to check the name from NameFieldVisible, not
            // from the control state.
            if (SessionSettings.SchoolSettings.NameFieldVisible)
            {
                StudentNameLabel.Hidden = false;
                StudentNameText.Hidden = false;
            }
            else
            {
                StudentNameLabel.Hidden = true;
                StudentNameText.Hidden = true;
            }

            //step 2 load the Exam DropDown if used
            if (SessionSettings.SchoolSettings.AutoLoadCourseList && SessionSettings.AvailableExams.Count == 0)
            {
                var ls = new LoadExamSettingsService();
                SessionSettings.AvailableExams = ls.OpenSettingsFile();
                SessionSettings.AvailableExams.RemoveAll(x => x.DueDate < DateTime.Now);
                ls.SaveSettingsFile(SessionSettings.AvailableExams);
            }

            // The combo box reads its items from a data source built over
            // SessionSettings.AvailableExams. SecondViewController_CloseAddExam rebuilds it the
            // same way after an exam is added.
            ExamDropboxOutlet.UsesDataSource = true;
            ExamDropboxOutlet.DataSource = new EBBExamDropdownDataSource(SessionSettings.AvailableExams);
            // With QuestionSection 'question', the label reads 'Number of Essay Questions'.
            NumberOfEssayLabelOutlet.StringValue = "Number of Essay " + TextManipulate.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + 
                                                                        ((SessionSettings.SchoolSettings.QuestionSection == "question") ? "s" : "s");
            // When multiple choice is off, the count field is hidden and forced to '0'.
            // ValidateQuestion then takes its hidden branch and stores 0.
            if (!SessionSettings.SchoolSettings.MChoice)
            {
                ExamMultipleChoiceCount.Hidden = true; 
                MulitpleChoiceLabelOutlet.Hidden = true;
                ExamMultipleChoiceCount.StringValue = "0";
            }
            // Applies when the school name contains the text checked here and the app is not in
            // API mode. The student ID row trades places with the exam name row, and the course
            // and professor rows trade frames. Each moved control keeps its own width and height
            // and takes only the other row's origin, with Y offsets of -1, -2 and -6 for the ID
            // label, drop-down and add button.
            if (SessionSettings.SchoolSettings.SchoolName.Contains("Michigan") && !SessionSettings.AppSettings.IsApi)
            {
                //Move student id
                var oldStudentLabelFrame = StudentExamNumberLabel.Frame;
                var oldStudentTextFrame = StudentExamNumberText.Frame;

                var oldExamLabelFrame = ExamNameLabel.Frame;
                var oldExamDropFrame = ExamDropboxOutlet.Frame;
                var oldCourseLabelFrame = CourseNameLabel.Frame;
                var oldCourseTextFrame = CourseNameText.Frame;
                var oldCourseProfessorLabelFrame = CourseProfessorLabel.Frame;
                var oldCourseProfessorTextFrame = ProfessorNameText.Frame;

                StudentExamNumberLabel.Frame = new CGRect(oldExamLabelFrame.Location.X, oldExamLabelFrame.Location.Y-1, StudentExamNumberLabel.Frame.Width, StudentExamNumberLabel.Frame.Height);
                StudentExamNumberText.Frame = new CGRect(oldExamDropFrame.Location.X, oldExamDropFrame.Location.Y, StudentExamNumberText.Frame.Width, StudentExamNumberText.Frame.Height);
                ExamNameLabel.Frame = new CGRect(oldStudentLabelFrame.Location.X, oldStudentLabelFrame.Location.Y, ExamNameLabel.Frame.Width, ExamNameLabel.Frame.Height);
                ExamDropboxOutlet.Frame = new CGRect(oldStudentTextFrame.Location.X, oldStudentTextFrame.Location.Y-2, ExamDropboxOutlet.Frame.Width, ExamDropboxOutlet.Frame.Height);
                AddButtonOutlet.Frame = new CGRect(AddButtonOutlet.Frame.Location.X, oldStudentTextFrame.Location.Y-6, AddButtonOutlet.Frame.Width, AddButtonOutlet.Frame.Height);
                CourseNameLabel.Frame = oldCourseProfessorLabelFrame;
                CourseNameText.Frame = oldCourseProfessorTextFrame;
                CourseProfessorLabel.Frame = oldCourseLabelFrame;
                ProfessorNameText.Frame = oldCourseTextFrame;
            }
        }
        /// <summary>
        /// Runs the full check before an exam starts: it normalises the exam type, checks the
        /// password, then runs ValidateValues and ValidateQuestion (which asks the student to
        /// confirm the counts), and finally checks the email format. The first failure returns
        /// false. Steps that already passed may have written values into ExamSettings.
        /// </summary>
        bool IsInputInformationValid()
        {
            //Validate Student Input
            if (SessionSettings.ExamSettings.ExamTypeId != 2)
            {
                SessionSettings.ExamSettings.ExamTypeId = 1;
            }
            //Password
            if (!this.ExamPasswordText.Hidden && ((NSTextField)this.ExamPasswordText).Editable)
            {
                // When the exam has a PassCode, the typed text must match it exactly, including
                // case. The else branch is reached when the field is visible while the current
                // exam has no PassCode; the typed text is then checked through MD5Password's
                // IsPasswordValid.
                if (!String.IsNullOrEmpty(SessionSettings.ExamSettings.PassCode))
                {
                    // We are validating the drop down and not the admin.
                    if (SessionSettings.ExamSettings.PassCode != ExamPasswordText.StringValue)
                    {
                        NotificationService.Notify("DorreLia", "Incorrect password.");
                        return false;
                    }
                }
                else
                {
                    //We are validating from the admin but we need to pull in the password from the pros settings.
                    var md5Test = new MD5Password(this.ExamPasswordText.StringValue);
                    if (!md5Test.IsPasswordValid)
                    {
                        NotificationService.Notify("DorreLia", "Incorrect password.");
                        return false;
                    }
                }
            }
            //Validate Name Field
            if (!ValidateValues())
            {
                return false;
            }
            //Validate Question Count
            if (!ValidateQuestion())
            {
                return false;
            }
            ErrorLogService.WriteErrorLog("Student Input", "Exam Validated", "None Error");
            // We need to verify that the email is valid.
            if (SessionSettings.SchoolSettings.NameFieldVisible && SessionSettings.SchoolSettings.StudentNameLabel == "Email")
            {
                if (!RegexService.IsValidEmail(this.StudentNameText.StringValue))
                    return false;
                SessionSettings.ExamSettings.StudentEmail = this.StudentNameText.StringValue;
            }

            return true;
        }
        /// <summary>
        /// Checks each visible field for non-empty text and copies it into
        /// SessionSettings.ExamSettings. For hidden course and professor fields it derives values
        /// from the drop-down text instead.
        /// </summary>
        bool ValidateValues()
        {
            //Validate Name Text Box
            if (SessionSettings.SchoolSettings.NameFieldVisible)
            {
                if (!ValidateInput(StudentNameText.StringValue, StudentNameLabel.StringValue))
                {
                    return false;
                }
                SessionSettings.ExamSettings.Lastname = StudentNameText.StringValue;
            }
			//Validate Student ID
			if (!StudentExamNumberText.Hidden)
			{
				if (!ValidateInput(StudentExamNumberText.StringValue, StudentExamNumberLabel.StringValue))
				{
					return false;
				}
				SessionSettings.ExamSettings.AnonymousNumber = StudentExamNumberText.StringValue.Trim();
			}
			//Step 1 - Course Name
			if (!CourseNameText.Hidden)
            {
                if (!ValidateInput(CourseNameText.StringValue, CourseNameLabel.StringValue))
                {
                    return false;
                }
                SessionSettings.ExamSettings.CourseName = CourseNameText.StringValue;
            }
            else
            {
				// A hidden, empty course field is filled from the drop-down text up to the first
				// hyphen: 'LAW 101 - Prof' gives 'LAW 101 ', keeping the trailing space because
				// nothing is trimmed. Without a hyphen the whole text is used. A hidden course
				// field that already has text is not copied into ExamSettings here.
				if (CourseNameText.StringValue.Length < 1)
				{
                    if (ExamDropboxOutlet.StringValue.Contains("-"))
                    {
                        CourseNameText.StringValue = ExamDropboxOutlet.StringValue.Substring(0, ExamDropboxOutlet.StringValue.IndexOf("-", StringComparison.Ordinal)); //Remove the professor from the class
                    }
                    else
                    {
                        CourseNameText.StringValue = ExamDropboxOutlet.StringValue;
                    }
				    SessionSettings.ExamSettings.CourseName = CourseNameText.StringValue;
				}
            }

            //Step 2 Exam Name
            if (ExamDropboxOutlet.Enabled)
            {
                if (!ValidateInput(ExamDropboxOutlet.StringValue, ExamNameLabel.StringValue))
                {
                    return false;
                }

                SessionSettings.ExamSettings.ClassId = CleanCourseName(ExamDropboxOutlet.StringValue);
                SessionSettings.ExamSettings.Title = CleanCourseName(ExamDropboxOutlet.StringValue);
            }

            //Step 3 Professor
            if (!ProfessorNameText.Hidden)
            {
                if (!ValidateInput(ProfessorNameText.StringValue, CourseProfessorLabel.StringValue))
                {
                    return false;
                }
                SessionSettings.ExamSettings.Professor = ProfessorNameText.StringValue;
            }
            else
            {
                // A hidden, empty professor field takes the drop-down text from the first hyphen
                // to the end, hyphen included: 'LAW 101 - Prof' gives '- Prof'. Without a hyphen
                // it becomes 'Unknown'. Unlike the course branch, the value is copied to
                // ExamSettings even when the field already had text.
                if (ProfessorNameText.StringValue.Length < 1)
                {
                    if (ExamDropboxOutlet.StringValue.Contains("-"))
                    {
                        ProfessorNameText.StringValue = ExamDropboxOutlet.StringValue.Substring(ExamDropboxOutlet.StringValue.IndexOf("-", StringComparison.Ordinal),
                            (ExamDropboxOutlet.StringValue.Length - ExamDropboxOutlet.StringValue.IndexOf("-", StringComparison.Ordinal))); //Remove the professor from the class
                    }
                    else
                    {
                        ProfessorNameText.StringValue = "Unknown";
                    }
                }
                SessionSettings.ExamSettings.Professor = ProfessorNameText.StringValue;
            }
            return true;

        }
        /// <summary>
        /// Replaces characters unfit for file names with underscores. It first replaces a fixed set
        /// (space, slashes, dot, pipe, colon, question mark, angle brackets, asterisk), then every
        /// character that Path.GetInvalidFileNameChars reports for the current platform. 'Bio
        /// 1.0/A' becomes 'Bio_1_0_A'.
        /// </summary>
        string CleanCourseName(string theTextBox)
        {
            theTextBox = theTextBox.Replace(" ","_");
            theTextBox = theTextBox.Replace("/","_");
            theTextBox = theTextBox.Replace(".","_");
            theTextBox = theTextBox.Replace("\\","_");
            theTextBox = theTextBox.Replace("|","_");
            theTextBox = theTextBox.Replace(":","_");
            theTextBox = theTextBox.Replace("?","_");
            theTextBox = theTextBox.Replace("<", "_");
            theTextBox = theTextBox.Replace(">", "_");
            theTextBox = theTextBox.Replace("\"_","_");
            theTextBox = theTextBox.Replace("*","_");

            // The invalid characters are escaped before being wrapped in brackets, so they form
            // one character class and are not read as regex syntax.
            var regexSearch = new string(Path.GetInvalidFileNameChars());
            var r = new Regex(string.Format("[{0}]", Regex.Escape(regexSearch)));
            theTextBox = r.Replace(theTextBox, "_");

            return theTextBox;
        }
        /// <summary>
        /// Reads the essay and multiple-choice counts, rejects impossible combinations with a
        /// notice, and asks for OK/Cancel confirmation. Both counts are stored in ExamSettings only
        /// after OK. Empty or non-numeric essay text counts as 1, so only an explicit '0' reaches
        /// the zero checks. Empty or non-numeric multiple-choice text counts as 0.
        /// </summary>
        bool ValidateQuestion()
        {
            var lbConfirm = true;
            var nQuestionCount = 1;
            var nMultipleCount = 0;
            if (ExamEssayCount.StringValue.Length > 0)
            {
                if (IsNumeric(ExamEssayCount.StringValue))
                {
                    nQuestionCount = Convert.ToInt32(ExamEssayCount.StringValue.Trim());
                }
            }

            //Multiple Choice
            if (!this.ExamMultipleChoiceCount.Hidden)
            {
                if (ExamMultipleChoiceCount.StringValue.Length > 0)
                {
                    if (IsNumeric(ExamMultipleChoiceCount.StringValue))
                    {
                        nMultipleCount = Convert.ToInt32(ExamMultipleChoiceCount.StringValue.Trim());
                    }
                }
                // While multiple choice is shown, zero essay questions is refused whatever the
                // multiple-choice count.
                if (nQuestionCount == 0)
                {
                    NotificationService.Notify("Student Input Error", "You must have at least one essay " + SessionSettings.SchoolSettings.QuestionSection.ToLower());
                    return false;
                }
                if (nMultipleCount == 0 && nQuestionCount == 0)
                {
                    NotificationService.Notify("Student Input Error", "You cannot have an exam with both 0 essay " + SessionSettings.SchoolSettings.QuestionSection.ToLower() + 
                                                                      ((SessionSettings.SchoolSettings.QuestionSection.ToLower() == "question") ? "s" : "s") + 
                                                                        " and 0 multiple choice.");
                    return false;
                }
				// The multiple-choice count is capped at 200: 200 is accepted and 201 is refused.
				if (nMultipleCount > 200)
				{
					NotificationService.Notify("Student Input Error", "The number of multiple choice must be between 0 and 200");
					return false;
				}
				// lbConfirm holds the student's answer to the dialog. On Cancel nothing is stored,
				// and IsInputInformationValid returns false, so StartExam does not proceed.
				lbConfirm = NotificationService.NotifyOkCancel("Student Input", "You have selected " + nQuestionCount + " essay " + SessionSettings.SchoolSettings.QuestionSection.ToLower() +
                                                                                "(s)" +
                                                                                " and " + nMultipleCount + " multiple choice questions(s).  Is this correct?", NSAlertStyle.Informational);
            }
            else
            {
                // With the multiple-choice field hidden, the stored count is 0 whatever the
                // field's text.
                nMultipleCount = 0;
                if (nQuestionCount == 0)
                {
                    NotificationService.Notify("Student Input Error", "You cannot have an exam with 0 essay " + SessionSettings.SchoolSettings.QuestionSection.ToLower() +
                                                                      ((SessionSettings.SchoolSettings.QuestionSection.ToLower() == "question") ? "s" : "s"));
                    return false;
                }
                lbConfirm = NotificationService.NotifyOkCancel("Student Input", "You have selected " + nQuestionCount + " " + SessionSettings.SchoolSettings.QuestionSection.ToLower() +
                                                                                "(s)" +
                                                                                " is this correct?", NSAlertStyle.Informational);
            }
            if (lbConfirm)
            {
                SessionSettings.ExamSettings.MultipleChoiceCount = nMultipleCount;
                SessionSettings.ExamSettings.EssayCount = nQuestionCount;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Checks only for emptiness, so a value of spaces passes. The field's label text goes into
        /// the message: a label 'Course' gives 'Course is a required field and may not be left
        /// blank.'
        /// </summary>
        bool ValidateInput(string sStringValue, string sFieldName)
        {
            if (sStringValue.Length < 1)
            {
                NotificationService.Notify("DorreLia", sFieldName + " is a required field and may not be left blank.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the exam type label only when unblocked exams or auto-loaded course lists are
        /// enabled. Type 2 reads UNBLOCKED in green and every other value reads BLOCKED in red.
        /// </summary>
        void SetExamType()
        {
            if (!SessionSettings.SchoolSettings.UnblockedExam && !SessionSettings.SchoolSettings.AutoLoadCourseList)
            {
                this.ExamTypeLabel.Hidden = true;
                return;
            }
            if (SessionSettings.ExamSettings.ExamTypeId == 2)
            {
                ExamTypeLabel.StringValue = "UNBLOCKED";
                ExamTypeLabel.TextColor = NSColor.Green;
            }
            else
            {
                ExamTypeLabel.StringValue = "BLOCKED";
                ExamTypeLabel.TextColor = NSColor.Red;
            }
        }
        /// <summary>
        /// Before the add-exam sheet opens, this controller subscribes to its CloseAddExam event so
        /// the drop-down is rebuilt when the sheet closes.
        /// </summary>
        public override void PrepareForSegue(NSStoryboardSegue segue, NSObject sender)
        {
            if (segue.Identifier == "StudentInput_AddExam")
            {
                var addExamController = (AddExamController)segue.DestinationController;
                addExamController.CloseAddExam += SecondViewController_CloseAddExam;
            }
            base.PrepareForSegue(segue, sender);
        }
        /// <summary>
        /// Assigning a fresh data source over SessionSettings.AvailableExams makes the combo box
        /// show exams the sheet added to that list.
        /// </summary>
        void SecondViewController_CloseAddExam(object sender, EventArgs e)
        {
            ExamDropboxOutlet.UsesDataSource = true;
            ExamDropboxOutlet.DataSource = new EBBExamDropdownDataSource(SessionSettings.AvailableExams);
        }
        #region Actions
        [Action("AddExamButtonAction:")]
        void AddExamButtonAction(NSObject sender)
        {
            PerformSegue("StudentInput_AddExam", this);
        }

        /// <summary>
        /// Reacts to a change in the drop-down. A listed exam becomes SessionSettings.ExamSettings
        /// itself, the same object, so later validation writes into that list entry. Text matching
        /// no item gives a blank exam. The form fields, password visibility and type label are then
        /// refreshed from ExamSettings.
        /// </summary>
        [Action("ExamDropDownAction:")]
        void ExamDropDownAction(NSObject sender)
        {
            // ElementAtOrDefault returns null for index -1 (nothing selected) and for any index
            // past the end, so the else branch handles both.
            if (SessionSettings.AvailableExams.ElementAtOrDefault((int)ExamDropboxOutlet.SelectedIndex) != null)
            {
                SessionSettings.ExamSettings = SessionSettings.AvailableExams.ElementAt((int)ExamDropboxOutlet.SelectedIndex);
            }
            else
            {
                // A typed-in entry gets its own settings object so the listed exam is left as it was.
                if (SessionSettings.AvailableExams.Any(x => ReferenceEquals(x, SessionSettings.ExamSettings)))
                {
                    SessionSettings.ExamSettings = new RemoteExam { ExamTypeId = SessionSettings.ExamSettings.ExamTypeId };
                }
                // Resetting clears values left from an earlier choice. The exam type is kept only
                // when students may choose it; otherwise it is forced to 1.
                SessionSettings.ExamSettings.Professor = "";
                SessionSettings.ExamSettings.CourseName = "";
                SessionSettings.ExamSettings.EssayCount = 1;
                SessionSettings.ExamSettings.MultipleChoiceCount = 0;
                SessionSettings.ExamSettings.AnonymousNumber = "";
                SessionSettings.ExamSettings.Lastname = "";
                if (!SessionSettings.SchoolSettings.SelectExamType)
                {
                    SessionSettings.ExamSettings.ExamTypeId = 1;
                }
            }
            // The course and professor boxes always mirror the current exam, so text the student
            // typed there is replaced on each change.
            this.ProfessorNameText.StringValue = SessionSettings.ExamSettings.Professor == null ? "" : SessionSettings.ExamSettings.Professor;
            this.CourseNameText.StringValue = SessionSettings.ExamSettings.CourseName == null ? "" : SessionSettings.ExamSettings.CourseName;
            this.ExamEssayCount.StringValue = SessionSettings.ExamSettings.EssayCount.ToString() == null ? "1" : SessionSettings.ExamSettings.EssayCount.ToString();
            if (!this.ExamMultipleChoiceCount.Hidden)
            {
                // When the exam carries its own multiple-choice questions, their count is shown
                // and the field is locked to match them. Otherwise the stored count is shown and
                // stays editable.
                if (SessionSettings.ExamSettings.MultipleChoiceQuestions != null && SessionSettings.ExamSettings.MultipleChoiceQuestions.Count > 0)
                {
                    ExamMultipleChoiceCount.StringValue = SessionSettings.ExamSettings.MultipleChoiceQuestions.Count.ToString();
                    ExamMultipleChoiceCount.Enabled = false;
                }
                else
                {
                    ExamMultipleChoiceCount.StringValue = SessionSettings.ExamSettings.MultipleChoiceCount.ToString() == null ? "0" : SessionSettings.ExamSettings.MultipleChoiceCount.ToString();
                    ExamMultipleChoiceCount.Enabled = true;
                }
            }

            // The student ID is overwritten only when the exam has one or the box is still empty,
            // so an ID already typed survives switching to an exam without one.
            if ((SessionSettings.ExamSettings.AnonymousNumber != null && SessionSettings.ExamSettings.AnonymousNumber != "") || StudentExamNumberText.StringValue == "")
            {
                this.StudentExamNumberText.StringValue = SessionSettings.ExamSettings.AnonymousNumber == null ? "" : SessionSettings.ExamSettings.AnonymousNumber;
            }
            // The name is likewise replaced only when the exam has a non-empty Lastname.
            if (!this.StudentNameText.Hidden && SessionSettings.ExamSettings.Lastname != null && SessionSettings.ExamSettings.Lastname != "")
            {
                this.StudentNameText.StringValue = SessionSettings.ExamSettings.Lastname == null ? "" : SessionSettings.ExamSettings.Lastname;
            }

            // The password row is hidden first and shown again only for a PassCode with non-space
            // text. A null PassCode is stored as '' so the Trim call below has a string to work
            // on.
            this.ExamPasswordLabel.Hidden = true;
            this.ExamPasswordText.Hidden = true;
            if (SessionSettings.ExamSettings.PassCode == null)
            {
                SessionSettings.ExamSettings.PassCode = "";
            }
            if (!String.IsNullOrEmpty(SessionSettings.ExamSettings.PassCode.Trim()))
            {
                this.ExamPasswordLabel.Hidden = false;
                this.ExamPasswordText.Hidden = false;
            }
            SetExamType();
        }
        [Action("StartExam:")]
        void StartExam(NSObject sender)
        {
            //The app needs accessibility and automation permissions before an exam can start.
            var trustKeys = new NSObject[] { NSObject.FromObject("AXTrustedCheckOptionPrompt") };
            var trustValues = new NSObject[] { NSObject.FromObject(true) };
            if (!AppServices.IsProcessTrustedWithOptions(NSDictionary.FromObjectsAndKeys(trustValues, trustKeys)))
            {
                NotificationService.Notify("DorreLia requires accesss to Accessibility and Automation", "Accessibilty & Automation Permissions", NSAlertStyle.Critical);
                return;
            }
            if (IsInputInformationValid())
            {
                if (SessionSettings.AppSettings.IsApi)
                {
                    if (!IsExamStillAvailableServer())
                    {
                        return;
                    }
                    // If API then lets remove the exam from the drop down
                    var les = new LoadExamSettingsService();
                    les.RemoveExamFromList(SessionSettings.ExamSettings.ExamId);
                }
                // Processes are terminated only for type 1. IsInputInformationValid has already
                // turned every type other than 2 into 1.
                if (SessionSettings.ExamSettings.ExamTypeId == 1)
                {
                    TerminateProcesses();
                }
                //Log the Hardware - RAM, OS, etc
                try
                {
                    // Each start gets a new GUID and device details on ExamSettings. If
                    // DeviceService throws, the error is logged and the exam still starts with
                    // whatever fields were set before the failure.
                    Guid myId = Guid.NewGuid();
                    var d = new DeviceService();
                    SessionSettings.ExamSettings.GUID = myId.ToString();
                    SessionSettings.ExamSettings.Computer = d.Manufacture + " " + d.Model;
                    SessionSettings.ExamSettings.ComputerOS = d.MajorVersion.ToString() + "." + d.MinVersion.ToString();
                    SessionSettings.ExamSettings.IPAddress = d.GetIPAddress();
                    SessionSettings.ExamSettings.AllowCopyPaste = SessionSettings.SchoolSettings.AllowCopy;
                }
                catch
                {
                    ErrorLogService.WriteErrorLog("Device Settings", "Exam Record", "Error-Retrieving");
                }

                PerformSegue("StudentInput_Exam", this);
                // CloseApplication is cleared before the window closes. Closing triggers
                // ViewWillDisappear, which would otherwise terminate the app right after the exam
                // scene opened.
                SessionSettings.CloseApplication = false;
                this.View.Window.Close();
            }
        }
        #endregion
        /// <summary>
        /// Installs an EBBNSWindowControllerDelegate only when the window has no delegate, so one
        /// set elsewhere is kept.
        /// </summary>
        public override void ViewWillAppear()
        {
            base.ViewWillAppear();

            //Check to see if we have the deletgate set
            if (this.View.Window.Delegate == null)
            {
                this.View.Window.Delegate = new EBBNSWindowControllerDelegate();

            }
        }
        /// <summary>
        /// Quits the app whenever this view disappears with CloseApplication true, as when the
        /// student closes the window. StartExam clears the flag just before closing. The flag is
        /// then set back to true so the next disappearance quits again.
        /// </summary>
        public override void ViewWillDisappear()
        {
            base.ViewWillDisappear();
            //Need to disable full screen as things are closed.
            if (SessionSettings.CloseApplication)
            {
                NSApplication.SharedApplication.Terminate(this);
            }
            SessionSettings.CloseApplication = true;
        }

        /// <summary>
        /// Disposes every outlet declared above and sets each to null. The null checks let the
        /// method run more than once without disposing anything twice.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (StartExamOutlet != null)
            {
                StartExamOutlet.Dispose();
                StartExamOutlet = null;
            }
            if (AddButtonOutlet != null)
            {
                AddButtonOutlet.Dispose();
                AddButtonOutlet = null;
            }
            if (CourseNameLabel != null)
            {
                CourseNameLabel.Dispose();
                CourseNameLabel = null;
            }
            if (CourseNameText != null)
            {
                CourseNameText.Dispose();
                CourseNameText = null;
            }
            if (CourseProfessorLabel != null)
            {
                CourseProfessorLabel.Dispose();
                CourseProfessorLabel = null;
            }
            if (ExamDropboxOutlet != null)
            {
                ExamDropboxOutlet.Dispose();
                ExamDropboxOutlet = null;
            }
            if (ExamEssayCount != null)
            {
                ExamEssayCount.Dispose();
                ExamEssayCount = null;
            }
            if (ExamMultipleChoiceCount != null)
            {
                ExamMultipleChoiceCount.Dispose();
                ExamMultipleChoiceCount = null;
            }
            if (ExamNameLabel != null)
            {
                ExamNameLabel.Dispose();
                ExamNameLabel = null;
            }
            if (ExamPasswordLabel != null)
            {
                ExamPasswordLabel.Dispose();
                ExamPasswordLabel = null;
            }
            if (ExamPasswordText != null)
            {
                ExamPasswordText.Dispose();
                ExamPasswordText = null;
            }
            if (ExamTypeLabel != null)
            {
                ExamTypeLabel.Dispose();
                ExamTypeLabel = null;
            }
            if (MulitpleChoiceLabelOutlet != null)
            {
                MulitpleChoiceLabelOutlet.Dispose();
                MulitpleChoiceLabelOutlet = null;
            }
            if (NumberOfEssayLabelOutlet != null)
            {
                NumberOfEssayLabelOutlet.Dispose();
                NumberOfEssayLabelOutlet = null;
            }
            if (ProfessorNameText != null)
            {
                ProfessorNameText.Dispose();
                ProfessorNameText = null;
            }
            if (StudentExamNumberLabel != null)
            {
                StudentExamNumberLabel.Dispose();
                StudentExamNumberLabel = null;
            }
            if (StudentExamNumberText != null)
            {
                StudentExamNumberText.Dispose();
                StudentExamNumberText = null;
            }
            if (StudentNameLabel != null)
            {
                StudentNameLabel.Dispose();
                StudentNameLabel = null;
            }
            if (StudentNameText != null)
            {
                StudentNameText.Dispose();
                StudentNameText = null;
            }
        }
    }
}
