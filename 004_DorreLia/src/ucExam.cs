/*
 * Runs one exam session inside a single user control. LoadControl reads the exam and school
 * settings, builds the essay tabs, an optional exam-file viewer tab and a multiple-choice tab,
 * then the command bar and docking panes, and finally either starts a new timer or restores a
 * crashed or saved take-home session. While the exam runs, timTimeTaken ticks once a second to
 * refresh the status bar and to trigger local backups, five-minute timestamps, periodic encrypted
 * saves and network uploads. Tab changes back up the section being left, and
 * pQuestionManager.CurrentQuestion (1-based, 0 for the viewer or multiple choice) picks which
 * essayBox the essay actions work on. Finishing compiles all answers into RTF in a hidden
 * RichTextBox, writes encrypted copies to several places, uploads one and colors the control by
 * the outcome; take-home exams can instead save an encrypted snapshot that a later session
 * reloads.
 */
using DorreLia;
using DorreLia.Events;
using DorreLia.Logic;
using DorreLia.Models;
using DorreLia.Service;
using DorreLia.SpellCheck;
using DorreLia.SpellCheck.Events;
using DorreLia.UserControls;
using DorreLia.Utilities;
using DorreLia.Utilities.USB;
using Microsoft.Win32;
using NHunspell;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DorreLia
{
    public partial class ucExam : UserControl
    {
        /// <summary>
        /// Latches to true after a browser launch fails in openManualUpload; from then on that
        /// method returns at once, so the upload page is never retried.
        /// </summary>
        private bool browserError = false;
        /// <summary>
        /// Caption of the docking pane last acted on; BuildDockPanes seeds it with "Info" and
        /// DockingPaneManager_Action overwrites it on every pane action.
        /// </summary>
        private string previousTab = "";
        /// <summary>
        /// Exam description passed in through setExamInformation; LoadControl reads it on its first
        /// lines, so the setter must be called before LoadControl.
        /// </summary>
        private ExamInformation pExamInformation;
        /// <summary>
        /// Set by FinishExam and HideExam: true when the first bubble-sheet answer already held a
        /// value, false when it was empty. btnExamReturn_Click clears answer A of the first bubble
        /// only when this is false.
        /// </summary>
        private bool resetAnswerOne = false;
        /// <summary>
        /// Filled by usbTimer_Tick when a drive becomes available; encryptFinalExam writes a copy
        /// there only while blnSaveToUSB is also true and this is not empty.
        /// </summary>
        private string USBDriveLetter = "";
        /// <summary>
        /// True only after the USB Next button is clicked; the Skip button sets it back to false
        /// before CompleteExam runs.
        /// </summary>
        private bool blnSaveToUSB = false;

        //Class helpers
        private LockDown pLockDown;
        /// <summary>
        /// Provides the application folder (EBBAppPath), file existence checks and plain read/write
        /// helpers used by every save and load path below.
        /// </summary>
        private FilesPaths pFilesPaths;
        private WindowsRegistry pRegistry;
        private ManageQuestions pQuestionManager;
        /// <summary>
        /// Built in LoadControl from the exam information; supplies the periodic encrypted save
        /// location and the USB and drive letters that encryptFinalExam writes extra copies to.
        /// </summary>
        private ThirtyMinuteSave TMSave;
        /// <summary>
        /// One Question per essay, indexed by question number minus 1; IsQuestionActive marks the
        /// question whose tab is on screen.
        /// </summary>
        private Question[] pQuestions;
        /// <summary>
        /// Created either from the stored start time on recovery or from the current time in
        /// SetExamOptions; holds the last backup, timestamp, HTTP upload and periodic-save times
        /// that timTimeTaken_Tick measures against.
        /// </summary>
        private ExamTimer pExamTimer;
        private NetworkTools pNetworkTools;
        /// <summary>
        /// Counts answered, skipped and marked multiple-choice questions; fed by the change
        /// handlers and read by FinishExam through AllMultipleChoiceAnswered.
        /// </summary>
        private ManageMultipleChoice pManageMultipleChoice;

        //Controls added
        private UserControls.ucMulti[] multipleChoiceBubbleSheet;
        /// <summary>
        /// Question-list layout controls, used only when the exam supplies MultipleChoiceQuestions.
        /// Otherwise multipleChoiceBubbleSheet holds the answers, and every method that reads or
        /// writes answers picks between the two with the same null-or-empty test.
        /// </summary>
        List<UserControls.ucMultiChoice> multipleChoiceQuestions;
        /// <summary>
        /// Indexed by question number minus 1, so every access goes through
        /// pQuestionManager.CurrentQuestion - 1 and needs CurrentQuestion to be at least 1 at that
        /// moment.
        /// </summary>
        private ucEssayBox[] essayBox;
        /// <summary>
        /// PDF viewer placed inside ExamViewPDF; only created when the exam names an exam file.
        /// </summary>
        private ucExamView examFileView;

        //Spell Check
        private Hunspell SpellChecker;
        /// <summary>
        /// Holds the current spell-check position and the ignore list; replaced on each activation
        /// that finds the spell-check events not yet wired.
        /// </summary>
        private DorreLia.SpellCheck.SpellCheck pSpellCheck;
        /// <summary>
        /// The misspelled word found by CheckSpellCheck; the change and ignore handlers use its
        /// Text, Start and Length after the user answers.
        /// </summary>
        private Word replaceWord;

        //User Interface
        private Microsoft.Win32.RegistryKey userHive;
        private Microsoft.Win32.RegistryKey computerHive;
        /// <summary>
        /// Resizable panel that holds examFileView; created only by AddExamBox when there is an
        /// exam file, so layout code reaches it only behind examViewerInitialized, IsSplitView or
        /// its Visible flag.
        /// </summary>
        private UserControls.ucResizablePanel ExamViewPDF;

        //Docking Panes
        private UserControls.ucDockingPane pucDockingPage;
        /// <summary>
        /// pucDockingPage, pucHelp, pucSpellCheck and pucFind stay null until
        /// DockingPaneManager_AttachPaneEvent first attaches the pane with the matching caption,
        /// which creates each of them once.
        /// </summary>
        private UserControls.ucHelp pucHelp;
        private UserControls.ucSpellCheck pucSpellCheck;
        private UserControls.ucFind pucFind;

        //Command Bars
        private XtremeCommandBars.CommandBar Toolbar;
        /// <summary>
        /// Bar holding the finish, formatting, clipboard, zoom and view buttons; EnableCommandBars
        /// looks its controls up by CommandBarsIDs value.
        /// </summary>
        private XtremeCommandBars.CommandBar FormatBar;

        //Key binding modifier for the Control key
        private const int FCONTROL = 8;

        //CLASS NAME
        private string CLASS_NAME = "ucExam";

        //Items to Track
        public bool isDuringExam = true;
        /// <summary>
        /// Set together with isDuringExam = false by shutdownEBB just before the control hides
        /// itself.
        /// </summary>
        public bool isExiting = false;
        /// <summary>
        /// Until LoadControl sets this, resizeControl skips the button, label and essay-panel
        /// layout, because those read controls and settings that are built during LoadControl.
        /// </summary>
        private bool displayInitialized = false;
        /// <summary>
        /// Set once a multiple-choice panel has been filled; resizeControl lays out that panel only
        /// after this is true.
        /// </summary>
        private bool multipleChoiceInitialized = false;
        /// <summary>
        /// Set by BuildFilExamBox. BuildToolBars reads it to decide whether to add the SPLIT button
        /// and its key, so BuildExamForm has to run before BuildToolBars.
        /// </summary>
        private bool examViewerInitialized = false;
        /// <summary>
        /// Set by encryptFinalExam when the main encrypted save throws; CompleteExam then turns the
        /// background red and shows the error text.
        /// </summary>
        private bool blnFailureSaving = false;
        /// <summary>
        /// True while the multiple-choice panel is the active section; essay commands, backups and
        /// spell checking check it to avoid touching an essay box.
        /// </summary>
        private bool isMultiChoiceSelected = false;
        /// <summary>
        /// Stop flag for the word loop in RestartSpellCheck; CheckSpellCheck sets it when a word
        /// fails both the dictionary and the ignore list.
        /// </summary>
        private bool misspelled = false;
        private bool spellingActivated = false;
        /// <summary>
        /// Shared zoom for whichever essay box is shown, kept between 10 and 20 by the resize
        /// commands; a tab change reapplies it to the newly shown box.
        /// </summary>
        private int EssayBoxZoomSize = 10;

        //Items to check
        private int timeBetweenBackupSaves = 58;
        /// <summary>
        /// Bounds for Random.Next in timTimeTaken_Tick; the upper bound is exclusive, so the drawn
        /// threshold is 5, 6 or 7 minutes.
        /// </summary>
        private int timeBetweenNetworkSavesLow = 5;
        private int timeBetweenNetworkSavesHigh = 8;
        /// <summary>
        /// Minutes compared with the time since the last periodic encrypted save; with 15 that save
        /// runs once the Minutes part of the elapsed span reaches 16.
        /// </summary>
        private int timeBetweenUSBSaves = 15;

        //Fields
        private bool sizeInitialized = false;
        /// <summary>
        /// True while the exam-file viewer tab is active; the tab handler hides the viewer on
        /// leaving it and the info-pane refresh is skipped while it is set.
        /// </summary>
        private bool isFileViewSelected = false;
        /// <summary>
        /// True while the viewer and the essay or multiple-choice panel are shown side by side;
        /// SplitView toggles it and resizeControl picks its layout from it.
        /// </summary>
        private bool IsSplitView = false;
        /// <summary>
        /// Viewer width to restore when split view is turned back on; BuildFilExamBox seeds it and
        /// SplitView saves the current width when split view is turned off.
        /// </summary>
        private int splitViewWidth = 0;

        //SpellCheck
        private bool selectedTextSpellCheck = false;
        /// <summary>
        /// Text position where spell checking stops: the end of the selection when one longer than
        /// 3 characters was selected, otherwise the text length.
        /// </summary>
        private int endSpellCheckPosition = 0;

        /// <summary>
        /// Only creates the designer controls; the exam itself is built later by setExamInformation
        /// followed by LoadControl.
        /// </summary>
        public ucExam()
        {
            InitializeComponent();
        }

        public void setExamInformation(ExamInformation value)
        {
            pExamInformation = value;
        }

        /// <summary>
        /// Until this is called ResizeExamFrame returns without changes, so resize events that
        /// arrive before the host is ready leave the frame at its designer bounds.
        /// </summary>
        public void SizeInitialized()
        {
            sizeInitialized = true;
        }

        /// <summary>
        /// Builds and starts the exam. The order matters: settings are read, the timer is enabled,
        /// then BuildExamForm, BuildMultiChoice, BuildToolBars and BuildDockPanes run, because
        /// later steps read flags, tabs and panes made by earlier ones. After that either a new
        /// start time is taken or a crashed or take-home session is restored.
        /// </summary>
        public void LoadControl()
        {
            //Set Colors
            if (SystemInformation.HighContrast)
            {
                // In high-contrast mode the control uses the system window colors; CompleteExam
                // later overwrites BackColor with its status color regardless.
                BackColor = SystemColors.Window;
                ForeColor = SystemColors.WindowText;
            }

            //License Docking Pane
            XtremeCommandBars.CommandBarsGlobalSettingsClass commandBarSetting = new XtremeCommandBars.CommandBarsGlobalSettingsClass();
            // Both global settings objects get their license text here, before BuildToolBars and
            // BuildDockPanes below configure the bars and panes.
            commandBarSetting.License = "CommandBars Control Copyright (c) 1998-2020 Codejock Software\r\nPRODUCT-ID: Codejock.CommandBars.ActiveX.v19.3\r\nVALIDATE-CODE: <VALIDATE-CODE>";
            XtremeDockingPane.DockingPaneGlobalSettingsClass dockingPaneSettings = new XtremeDockingPane.DockingPaneGlobalSettingsClass() { License = "Docking Panes Control Copyright (c) 1998-2020 Codejock Software\r\nPRODUCT-ID: Codejock.DockingPane.ActiveX.v19.3\r\nVALIDATE-CODE: <VALIDATE-CODE>" };

            //Check Bits
            if (Environment.Is64BitOperatingSystem)
            {
                // Opening the 64-bit registry view on a 64-bit system keeps reads from being
                // redirected to the 32-bit view; userHive is later read by loadTimeInExam.
                userHive = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
                computerHive = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            }
            else
            {
                userHive = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
                computerHive = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            }
            //Check Registry
            pFilesPaths = new FilesPaths();
            // pRegistry is used by getExamSettingsData to export this exam's registry key into the
            // take-home save.
            pRegistry = new WindowsRegistry();
            //Create Network Tools
            pNetworkTools = new NetworkTools();
            #region health check
            // LockDown is created only for exam types 1 and 4; secureExam is only called for type
            // 1, so pLockDown is always set when it runs.
            if (pExamInformation.ExamType == 1 || pExamInformation.ExamType == 4)
            {
                var osVersion = Environment.OSVersion;
                pLockDown = new LockDown(osVersion.Version.Major);
            }
            #endregion

            //Check Save 30 Minute Check SAVE folder for recent save
            TMSave = new ThirtyMinuteSave(pExamInformation);

            //Clear the Clipboard for the EXAM
            if (pExamInformation.ExamType == 1)
            {
                // Type 1 clears the clipboard here and again further down, where every type except
                // 3 is cleared.
                Clipboard.Clear();
            }

            //Import Exam And Institutional Information
            GlobalApplicationSettings.IsCopyText = false;
            
            // For one hardcoded school name the closing link and the two end-screen buttons get
            // different wording; BuildToolBars and BuildDockPanes test the same name for their own
            // differences.
            if(SessionSettings.SchoolSettings.SchoolName == "University of Renteno Law School")
            {
                closeLink.Text = "Your exam has been saved.  Click to close DorreLia";
                btnCompleteExam.Text = "Save and Exit";
                btnShutdownEBB.Text = "OK";
            }

            // OpenSettingsFile loads this exam's settings into SessionSettings.ExamSettings, which
            // the checks below and SetExamSettingsFile then read and write.
            var examSetting = new ExamSettingService(pExamInformation.GetEBBExamID);
            examSetting.OpenSettingsFile();
            if (SessionSettings.ExamSettings.MultipleChoiceQuestions != null && SessionSettings.ExamSettings.MultipleChoiceQuestions.Count > 0)
            {
                // Questions stored in the settings file replace whatever the exam information
                // held, so BuildMultiChoice below builds the question-list layout instead of the
                // bubble sheet.
                pExamInformation.NumberOfMultiChoiceQuestion = SessionSettings.ExamSettings.MultipleChoiceQuestions.Count;
                pExamInformation.MultipleChoiceQuestions = SessionSettings.ExamSettings.MultipleChoiceQuestions;
            }
            // Ticks run on the UI thread, and the tick handler reads pExamTimer, which is only
            // assigned further down in this method.
            StartTimers();
            //Build Exam Form
            BuildExamForm();
            //Build Multiple Choice Log File And Controls
            BuildMultiChoice();
            //Build Toolbars
            BuildToolBars();
            //Build Dock Pane
            BuildDockPanes();

            //Build Essay Length
            if (pExamInformation.NumberOfEssayQuestion == 0)
            {
                // With no essays, the multiple-choice panel is shown directly; this needs
                // pucDockingPage, which is only created when BuildDockPanes shows the Info pane.
                multipleChoiceOnly();
            }
            // From here on resizeControl also lays out buttons, labels and essay boxes.
            displayInitialized = true;
            // Copies the exam information into the session settings so that the save on the next
            // line writes the current values.
            SetExamSettingsFile();
            examSetting.SaveSettingsFile(SessionSettings.ExamSettings);
            //Take Home Only
            if (pExamInformation.ExamType == 3)
            {
                // Take-home saves are numbered from 1: encryptTakeHome names its file TH-<count>
                // and RecoverTakeHomExam reads TH-<count - 1>.
                pExamInformation.TakeHomeSaveCount = 1;
                // The time typing starts at zero; a recovered exam reads its stored time below.
                pExamInformation.SetTakeHomeSettings();
            }

            // Recovery keeps the original start time, so elapsed time includes the time before the
            // restart.
            if (pExamInformation.IsExamRecovery)
            {
                pExamTimer = new ExamTimer(pExamInformation.ExamStartTime);

                //Recover The Exam - Take Home Different
                if (pExamInformation.ExamType == 3)
                {
                    // Take-home sessions restore from the encrypted TH snapshot and the stored
                    // typing time, not from the per-question backup files.
                    RecoverTakeHomExam();
                }
                else
                {
                    // The crash is stamped first, so CreateHeader later finds recoveryLog.txt and
                    // copies it into the final exam header.
                    storeExamRecoveryInformation();
                    //Load Files
                    loadRecoveredExamInformation();
                }
            }
            else
            {
                // A fresh session takes one timestamp for the timer, the exam information and the
                // saved settings.
                SetExamOptions();
            }
            //Start The Timer
            pExamTimer.LastTimeStamp = DateTime.Now;
            // The same moment goes into the session settings, so the five-minute tracker in
            // timTimeTaken_Tick starts counting from here.
            SessionSettings.ExamSettings.LastTimeStamp = DateTime.Now;

            //Clear The Clipboard for Take Home Exam
            if (pExamInformation.ExamType != 3)
            {
                // Take-home exams (type 3) keep the clipboard; every other type starts with it
                // cleared.
                Clipboard.Clear();
            }

            // Lays out the docking client area, panels and labels now that all controls exist.
            resizeControl();

            // Status strip indicators are set once here and then refreshed on every timer tick and
            // on Num Lock or Insert key releases.
            NumLockStatus();
            InsertStatus();

            //Removed Exams from List
            try
            {
                // A failure to remove the exam from the list is only logged, so it never stops the
                // exam from starting.
                examSetting.RemoveExamFromList(pExamInformation.ExamID);
            }
            catch
            {
                ErrorLog.RecordError("Unable to remove exam from exam list", "", "", false);
            }
        }

        //Settings
        private void SetExamSettingsFile()
        {
            // Field names differ between the two models: StudentID is stored as AnonymousNumber
            // and CourseID as ClassId.
            SessionSettings.ExamSettings.AllowCopyPaste = pExamInformation.AllCopyAndPaste;
            SessionSettings.ExamSettings.AllowZoom = pExamInformation.AllowZoom;
            SessionSettings.ExamSettings.AnonymousNumber = pExamInformation.StudentID;
            SessionSettings.ExamSettings.BackupFileName = pExamInformation.BackupFileName;
            SessionSettings.ExamSettings.CharacterLimit = pExamInformation.CharacterLimit;
            SessionSettings.ExamSettings.ClassId = pExamInformation.CourseID;
            SessionSettings.ExamSettings.CourseName = pExamInformation.CourseName;
            SessionSettings.ExamSettings.EssayCount = pExamInformation.NumberOfEssayQuestion;
            SessionSettings.ExamSettings.ExamFile = pExamInformation.ExamFile;
            SessionSettings.ExamSettings.ExamId = pExamInformation.ExamID;
            SessionSettings.ExamSettings.ExamPassword = pExamInformation.ExamPassword;
            SessionSettings.ExamSettings.MultipleChoiceQuestions = pExamInformation.MultipleChoiceQuestions;
        }

        /// <summary>
        /// Appends one line per restart to recoveryLog.txt in this exam's folder, with the last
        /// backup time as the approximate crash time; CreateHeader later embeds that file in the
        /// final exam.
        /// </summary>
        private void storeExamRecoveryInformation()
        {

            //stamp log file that system restarted
            Directory.CreateDirectory(pFilesPaths.EBBAppPath + "Exams\\" + pExamInformation.GetEBBExamID);
            using (var sw = File.AppendText(pFilesPaths.EBBAppPath + "Exams\\" + pExamInformation.GetEBBExamID + "\\" + "recoveryLog.txt"))
            {
                sw.WriteLine("Approx. Crash: " + pExamInformation.BackUpTime.ToShortDateString() + "  " + pExamInformation.BackUpTime.ToShortTimeString()
                    + "     Restart Time: " + DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString() + Environment.NewLine);
            }
            // The same crash and restart pair goes into the settings model, which LoadControl
            // saves afterwards.
            SessionSettings.ExamSettings.CrashTimes.Add(new CrashTimes(pExamInformation.BackUpTime, DateTime.Now));
        }

        private void SetExamOptions()
        {
            // One DateTime value is reused so the timer, the exam information and the settings all
            // hold exactly the same start time.
            DateTime now = DateTime.Now;
            pExamTimer = new ExamTimer(now);
            pExamInformation.ExamStartTime = now;
            SessionSettings.ExamSettings.StartTime = now;
        }

        /// <summary>
        /// Puts the control into the same state the tab handler uses for the multiple-choice tab:
        /// formatting disabled, split view still allowed, Info pane showing multiple-choice status.
        /// </summary>
        private void multipleChoiceOnly()
        {
            isMultiChoiceSelected = true;
            EnableCommandBars(false, true);
            MultipleChoicePanel.Visible = true;
            DockingPaneManager.ShowPane(1);
            pucDockingPage.EssayStatus.Visible = false;
            pucDockingPage.MultiStatus.Visible = true;
        }

        private void BuildExamForm()
        {
            //Build Exam View if file
            if (pExamInformation.IsExamRecovery)
            {
                // On recovery the file name, user id and passcode come from the saved settings;
                // they must be restored before InsertExamFile, because BuildFilExamBox passes
                // Passcode and UserId to the viewer.
                pExamInformation.ExamFile = SessionSettings.ExamSettings.ExamFile;
                pExamInformation.UserId = SessionSettings.ExamSettings.UserId;
                pExamInformation.Passcode = SessionSettings.ExamSettings.PassCode;
            }

            // The exam file tab is added before the essay tabs, so it sits at index 0 and essay
            // tab k maps directly to question k.
            if (!String.IsNullOrEmpty(pExamInformation.ExamFile))
                InsertExamFile();

            //Build Tabs
            for (int i = 1; i <= pExamInformation.NumberOfEssayQuestion; i++)
            {
                // Example: with the section word "question" and 3 essays, this adds tabs "Question
                // 1" to "Question 3" after any "Exam" tab.
                AddTab(GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " " + i.ToString());
            }

            //Initalize Each Question - Set					
            if (pExamInformation.NumberOfEssayQuestion > 0)
            {
                // Essay boxes are only built when there is at least one essay, so a
                // multiple-choice-only exam leaves pQuestionManager and essayBox null.
                pQuestionManager = new ManageQuestions(pExamInformation.NumberOfEssayQuestion);
                SetInitialQuestions();
            }

            // With an exam file, the viewer is shown first and CurrentQuestion is 0. A
            // multiple-choice-only exam has no pQuestionManager.
            if (!String.IsNullOrEmpty(pExamInformation.ExamFile))
            {
                // The viewer starts on top and ExamBoxPanel hidden, matching the tab handler's
                // state for tab 0.
                ExamBoxPanel.Visible = false;
                ExamViewPDF.Visible = true;
                if (pQuestionManager != null) pQuestionManager.CurrentQuestion = 0;
                isFileViewSelected = true;
            }
        }

        /// <summary>
        /// Raised by the resizable viewer panel; relaying out the whole control keeps the essay
        /// panel beside the viewer after its width changes.
        /// </summary>
        private void ResizeExamViewPDF(object sender, EventArgs e)
        {
            resizeControl();
        }

        //Tabs
        private void AddTab(string pName)
        {
            // Tabs only label sections; the tab pages stay empty and the selected index decides
            // which panel or essay box is shown.
            SectionTabStrip.Controls.Add(new TabPage(pName));
        }

        //EXAM FILE
        private void InsertExamFile()
        {
            // The viewer panel has to exist before BuildFilExamBox parents the PDF view into it,
            // and the "Exam" tab must be added before any essay tab.
            AddExamBox();
            AddTab("Exam");
            BuildFilExamBox();
        }

        //Essay Box
        private void SetInitialQuestions()
        {
            // Both arrays are sized to the essay count; the loop bound comes from
            // pQuestionManager, which was constructed with the same count.
            pQuestions = new Question[pExamInformation.NumberOfEssayQuestion];
            essayBox = new ucEssayBox[pExamInformation.NumberOfEssayQuestion];
            for (int iQuestion = 0; iQuestion < pQuestionManager.NumberOfQuestions; iQuestion++)
            {
                // Each index gets its Question record first and then its essay box, so both arrays
                // stay aligned by index.
                InitalizeQuestion(iQuestion);
                BuildEssayBoxes(iQuestion);
            }
        }

        private void InitalizeQuestion(int iquestion)
        {
            // The Question is constructed with the zero-based index, the same index used for
            // essayBox.
            pQuestions[iquestion] = new Question(iquestion);
        }

        private void AddQuestion()
        {
            // AddEssayBox bumps NumberOfEssayQuestion, adds the tab and the box; selecting the tab
            // afterwards goes through SectionTabStrip_SelectedIndexChanged, which backs up the
            // previous section and shows the new box.
            AddEssayBox();
            int examAdd = 0;
            // examAdd is 1 when there is no exam file tab (ExamFile null or empty), and 0 when
            // InsertExamFile put one at index 0. The index passed is the new question count minus examAdd.
            if (String.IsNullOrEmpty(pExamInformation.ExamFile))
                examAdd = 1;
            // Example: 3 essays without an exam file, and the new one makes 4 with examAdd 1, so
            // index 3 is selected.
            SectionTabStrip.SelectTab((pExamInformation.NumberOfEssayQuestion - examAdd));
        }

        //Recovered Exam
        private void loadRecoveredExamInformation()
        {
            // Backups are per question in files named "<BackupFileName>--<x>-current.exm" with x
            // zero-based; a missing file leaves that box empty without an error.
            if (pExamInformation.NumberOfEssayQuestion > 0)
            {
                for (int x = 0; x < pExamInformation.NumberOfEssayQuestion; x++)
                {
                    if (pFilesPaths.doesFileExist(pExamInformation.BackupFileName + "--" + x.ToString() + "-current.exm"))
                    {
                        if (SessionSettings.SchoolSettings.EncryptBackups)
                        {
                            // Encrypted backups pass the school decryption key to the box, which
                            // decrypts while loading.
                            essayBox[x].loadExamTextFile(pExamInformation.BackupFileName + "--" + x.ToString() + "-current.exm", SessionSettings.SchoolSettings.EncryptBackups, SessionSettings.SchoolSettings.DecryptKey);
                        }
                        else
                        {
                            essayBox[x].loadExamTextFile(pExamInformation.BackupFileName + "--" + x.ToString() + "-current.exm");
                        }
                    }
                }
            }

            //Multiple Choice Backup Program
            if (pExamInformation.NumberOfMultiChoiceQuestion > 0)
            {
                // The answer file read here is the one backupMultipleChoice writes: a header line,
                // then one "N. answer" line per question.
                if (pFilesPaths.doesFileExist(pExamInformation.BackupFileName + "--multi.exm"))
                {
                    string multipleChoiceText;
                    //decrypt
                    if (SessionSettings.SchoolSettings.EncryptBackups)
                    {
                        // The key is characters 8 to 10 of the backup file name prepended to the
                        // school key, the same derivation backupMultipleChoice uses; a file name
                        // shorter than 11 characters makes Substring throw.
                        string multiKey = System.IO.Path.GetFileName(pExamInformation.BackupFileName + "--multi.exm");
                        multiKey = multiKey.Substring(8, 3);
                        Decryption Decrypt = new Decryption(multiKey + SessionSettings.SchoolSettings.DecryptKey);
                        multipleChoiceText = Decrypt.DecryptTextFromFile(pExamInformation.BackupFileName + "--multi.exm");
                    }
                    else //not encryped
                    {
                        multipleChoiceText = pFilesPaths.ReadFile(pExamInformation.BackupFileName + "--multi.exm");
                    }
                    // Each search starts one past the previous match so question numbers are found
                    // in order after the header.
                    int multiStringlocationBeforeQN = 0;
                    //parse string
                    for (int i = 0; i < pExamInformation.NumberOfMultiChoiceQuestion; i++)
                    {
                        // Example: for "1. B" followed by "2. C", i = 0 finds "1." and reads the
                        // two characters after it, " B", which Trim turns into "B".
                        multiStringlocationBeforeQN = multipleChoiceText.IndexOf((i + 1).ToString() + ".", multiStringlocationBeforeQN + 1);
                        // The offset skips the digits of the number plus the dot, so question 10
                        // skips "10." and reads the next two characters; a one-letter answer
                        // leaves a space that Trim removes.
                        string multiChoiceAnswer = multipleChoiceText.Substring(multiStringlocationBeforeQN + (i + 1).ToString().Length + 1, 2);
                        if (pExamInformation.MultipleChoiceQuestions == null || pExamInformation.MultipleChoiceQuestions.Count == 0)
                        {
                            multipleChoiceBubbleSheet[i].setValue = multiChoiceAnswer.Trim();
                        }
                        else
                        {
                            // In the question-list layout the answer goes to the control whose Id
                            // equals the one-based question number.
                            multipleChoiceQuestions.Find(x => x.Id == i + 1).setValue = multiChoiceAnswer.Trim();
                        }                       
                    }
                }
            }
        }

        private void BuildDockPanes()
        {
            //Docking Pane
            DockingPaneManager.Options.ShowCaptionMaximizeButton = true;
            DockingPaneManager.Options.DefaultPaneOptions = XtremeDockingPane.PaneOptions.PaneNoFloatable;

            // Pane ids 1 to 4 are Info, Shortcut Key Legend, Spell Check and Find; ShowPane and
            // FindPane elsewhere rely on these ids.
            XtremeDockingPane.Pane paneInfo = DockingPaneManager.CreatePane(1, 200, 120, XtremeDockingPane.DockingDirection.DockLeftOf, null);
            // The Title strings become the tab captions that DockingPaneManager_AttachPaneEvent
            // switches on, so renaming one here needs the matching case renamed there.
            paneInfo.Title = "Info";
            XtremeDockingPane.Pane paneHelp = DockingPaneManager.CreatePane(2, 200, 120, XtremeDockingPane.DockingDirection.DockLeftOf, paneInfo);
            paneHelp.Title = "Shortcut Key Legend";
            XtremeDockingPane.Pane paneSpellcheck = DockingPaneManager.CreatePane(3, 200, 120, XtremeDockingPane.DockingDirection.DockLeftOf, paneHelp);
            paneSpellcheck.Title = "Spell Check";
            XtremeDockingPane.Pane paneFind = DockingPaneManager.CreatePane(4, 200, 120, XtremeDockingPane.DockingDirection.DockLeftOf, paneSpellcheck);
            paneFind.Title = "Find";

            DockingPaneManager.Options.ThemedFloatingFrames = false;
            DockingPaneManager.Options.LunaColors = true;

            // Every pane is attached to each of the other three, so they share one tabbed area.
            paneInfo.AttachTo(paneHelp);
            paneInfo.AttachTo(paneSpellcheck);
            paneInfo.AttachTo(paneFind);

            paneHelp.AttachTo(paneInfo);
            paneHelp.AttachTo(paneSpellcheck);
            paneHelp.AttachTo(paneFind);

            paneSpellcheck.AttachTo(paneHelp);
            paneSpellcheck.AttachTo(paneInfo);
            paneSpellcheck.AttachTo(paneFind);

            paneFind.AttachTo(paneInfo);
            paneFind.AttachTo(paneHelp);
            paneFind.AttachTo(paneSpellcheck);

            // No pane can be closed by the user; only the code below closes panes that the exam
            // does not use.
            paneInfo.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable;
            paneSpellcheck.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable;
            paneHelp.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable;
            paneFind.Options = XtremeDockingPane.PaneOptions.PaneNoCloseable;

            // Icon ids 1 to 4 from bitmap.bmp in the application folder line up with the pane ids.
            DockingPaneManager.Icons.LoadBitmap(pFilesPaths.EBBAppPath + "bitmap.bmp", new int[] { 1, 2, 3, 4 }, XtremeDockingPane.XTPImageState.xtpImageNormal);
            previousTab = "Info";
            paneInfo.IconId = 1;
            //Remove Pane if Spell Check Disabled
            if (!pExamInformation.IsSpellCheckEnable || pExamInformation.NumberOfEssayQuestion == 0)
            {
                // The spell-check pane is dropped when the exam disables spell checking or has no
                // essays; otherwise it is shown once here so its user control gets created.
                paneSpellcheck.Close();
            }
            else
            {
                DockingPaneManager.ShowPane(3);
            }

            // The Find pane is kept only for the one hardcoded school name.
            if (SessionSettings.SchoolSettings.SchoolName != "University of Renteno Law School")
            {
                paneFind.Close();
            }

            // Theme and tab layout are set after the panes exist; ShowPane(1) runs last so the
            // Info pane is in front and pucDockingPage is created.
            SetDockingManagerProperties();
            DockingPaneManager.BringToFront();
            DockingPaneManager.ShowPane(1);

            if (pExamInformation.NumberOfEssayQuestion == 0)
            {
                // Without essays the shortcut legend has nothing to describe and its pane is
                // closed.
                paneHelp.Close();
            }
        }

        private void ShowSpellCheckPane(bool showSpellCheck)
        {
            // The pane is enabled again only when the exam allows spell checking; disabling it
            // needs no such check.
            if (showSpellCheck)
            {
                if (pExamInformation.IsSpellCheckEnable)
                {
                    var paneSpellcheck = DockingPaneManager.FindPane(3);
                    paneSpellcheck.Enabled = XtremeDockingPane.DockingPaneEnableOptions.DockingPaneEnabled;
                }
            }
            else
            {
                var paneSpellcheck = DockingPaneManager.FindPane(3);
                paneSpellcheck.Enabled = XtremeDockingPane.DockingPaneEnableOptions.DockingPaneDisabled;
            }
        }

        private void SetDockingManagerProperties()
        {
            // Applies the Office 2013 theme, tabs on top and a bordered client frame with a
            // 2-pixel margin on each side.
            DockingPaneManager.VisualTheme = XtremeDockingPane.VisualTheme.ThemeOffice2013;
            DockingPaneManager.TabPaintManager.Position = XtremeDockingPane.XTPTabPosition.xtpTabPositionTop;
            DockingPaneManager.TabPaintManager.ClientFrame = XtremeDockingPane.XTPTabClientFrame.xtpTabFrameBorder;
            DockingPaneManager.TabPaintManager.ClientMargin.SetRect(2, 2, 2, 2);

            // Anchoring to the left keeps the docking manager at the left edge when the control
            // resizes.
            DockingPaneManager.Anchor = AnchorStyles.Left;
        }

        private void DockingPaneManager_ResizeEvent(object sender, EventArgs e)
        {
            // Pane size changes alter the client rectangle that resizeControl reads, so everything
            // is relaid out.
            resizeControl();
        }

        //Commandbar Buttons
        private XtremeCommandBars.CommandBarControl AddButton(XtremeCommandBars.CommandBarControls Controls, XtremeCommandBars.XTPControlType ControlType, int Id, string Caption)
        {
            // Each shorter overload fills in BeginGroup = false and an empty description and
            // forwards to the full version.
            return AddButton(Controls, ControlType, Id, Caption, false, "");
        }

        private XtremeCommandBars.CommandBarControl AddButton(XtremeCommandBars.CommandBarControls Controls, XtremeCommandBars.XTPControlType ControlType, int Id, string Caption, bool BeginGroup)
        {
            return AddButton(Controls, ControlType, Id, Caption, BeginGroup, "");
        }

        private XtremeCommandBars.CommandBarControl AddButton(XtremeCommandBars.CommandBarControls Controls, XtremeCommandBars.XTPControlType ControlType, int Id, string Caption, bool BeginGroup, string DescriptionText)
        {
            // The control is added at position -1 with the last argument false, then grouping and
            // description are applied to it.
            XtremeCommandBars.CommandBarControl objButton = Controls.Add(ControlType, Id, Caption, -1, false);
            objButton.BeginGroup = BeginGroup;
            objButton.DescriptionText = DescriptionText;
            return objButton;
        }

        private void BuildToolBars()
        {
            XtremeCommandBars.CommandBarControl objCustomizeControl;

            //Toolbar
            CommandBars.ActiveMenuBar.Visible = false;
            // Toolbar height scales with DPISettings: with 96 it is (int)(0.4 × 100) = 40.
            CommandBars.Height = (int)((decimal).4 * (DorreLia.Models.SessionSettings.DPISettings + 4));
            if (pExamInformation.ExamType == 1)
            {
                // Only exam type 1 gets a button on the Information bar, captioned with the exam
                // type name; the bar is hidden further down either way.
                Toolbar = CommandBars.Add("Information", XtremeCommandBars.XTPBarPosition.xtpBarTop);
                if (pExamInformation.ExamType == 1)
                {
                    objCustomizeControl = Toolbar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 0, "  " + GlobalApplicationSettings.GetExamTypeName(pExamInformation.ExamType) + "  ");        
                }
                else
                {
                    objCustomizeControl = Toolbar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, 0, "  " + GlobalApplicationSettings.GetExamTypeName(pExamInformation.ExamType) + "  ");
                }
            } else
            {
                Toolbar = CommandBars.Add("Information", XtremeCommandBars.XTPBarPosition.xtpBarTop);
            }
            Toolbar.Closeable = false;
            Toolbar.Customizable = false;

            //Add MenuBar
            FormatBar = CommandBars.Add("Format", XtremeCommandBars.XTPBarPosition.xtpBarTop);
            // For most schools FINISH EXAM is the first format button; for the one hardcoded
            // school it is added at the end of the bar instead.
            if (SessionSettings.SchoolSettings.SchoolName != "University of Renteno Law School")
            {
                string finish = "FINISH EXAM";
                objCustomizeControl = FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.CompleteExam, finish);
                objCustomizeControl.BeginGroup = true;
            }
            // SPLIT exists only when an exam file viewer was built, which is why BuildExamForm
            // must run before this method.
            if (examViewerInitialized)
            {
                objCustomizeControl = FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.SplitView, "SPLIT");
                objCustomizeControl.BeginGroup = true;
            }
            // The add-section button caption is "ADD " plus the section word in upper case, e.g.
            // "ADD QUESTION".
            if (SessionSettings.SchoolSettings.AddQuestion)
            {
                objCustomizeControl = FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.NewQuestion, "ADD " + GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection).ToUpper());
                objCustomizeControl.BeginGroup = true;
            }
            if (pExamInformation.IsSpellCheckEnable)
            {
                objCustomizeControl = FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.SpellCheck, "&Spell Check");
                objCustomizeControl.BeginGroup = true;
            }

            // Bold starts a new group; Italic and Underline join it. The same ids are checked in
            // CommandBars_UpdateEvent and toggled by EnableCommandBars.
            objCustomizeControl = FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.Bold, "Bold");
            objCustomizeControl.BeginGroup = true;
            FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.Italic, "Italic");
            FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.Underline, "Underline");
            
            objCustomizeControl = FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.Undo, "Undo");
            objCustomizeControl.BeginGroup = true;
            FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.Redo, "Redo");
            // With copying allowed the bar gets Cut, Copy and Paste; without it only Cut and
            // Paste, and EnableCommandBars and the key bindings follow the same rule.
            if (SessionSettings.SchoolSettings.AllowCopy)
            {
                objCustomizeControl = FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.Cut, "Cut");
                objCustomizeControl.BeginGroup = true;
                FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.Copy, "Copy");
                FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.Paste, "Paste");
            }else
            {
                objCustomizeControl = FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.Cut, "Cut");
                objCustomizeControl.BeginGroup = true;
                FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.Paste, "Paste");
            }
            // Bullet, Section and Paragraph insert fixed symbols through CommandBars_Execute.
            objCustomizeControl = FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.BulletPoint, "Bullet");
            FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.Section, "Section");
            FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.Par, "Paragraph");

            objCustomizeControl = FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.JustifyLeft, "Left");
            objCustomizeControl.BeginGroup = true;
            FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.JustifyCener, "Center");
            FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.JustifyRight, "Right");
            objCustomizeControl.BeginGroup = true;
            objCustomizeControl = FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.NewPage, "New Page");

            // Zoom buttons; CommandBars_UpdateEvent disables + at zoom 20 and - at zoom 10.
            objCustomizeControl = FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.ResizeUp, "+");
            objCustomizeControl = FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.ResizeDown, "-");
            // HIDE maps to HideExam, which hides the exam and leaves only the return button.
            objCustomizeControl = FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.ViewQuestion, "HIDE");

            if (SessionSettings.SchoolSettings.SchoolName == "University of Renteno Law School")
            {
                objCustomizeControl = FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlLabel, 0, "     ");
                objCustomizeControl.BeginGroup = true; 
                string finish = "FINISH EXAM";
                // For that school a take-home exam (type 3) labels the finish button EXIT EXAM.
                if (pExamInformation.ExamType == 3)
                {
                    finish = "EXIT EXAM";
                }
                objCustomizeControl = FormatBar.Controls.Add(XtremeCommandBars.XTPControlType.xtpControlButton, (int)CommandBarsIDs.CompleteExam, finish);
                objCustomizeControl.BeginGroup = true;
            }

            // Icons come from the ImageManager control and are drawn 32 by 32 with text below
            // them.
            CommandBars.Icons = ImageManager.Icons;
            CommandBars.Options.LargeIcons = false;
            CommandBars.Options.SetIconSize(true, 32, 32);
            CommandBars.ClosePopups();
            CommandBars.EnableCustomization(false);
            CommandBars.Options.ShowTextBelowIcons = true;
            CommandBars.Options.IconsWithShadow = true;
            // Undo and Redo are registered as hidden commands on the command bars.
            CommandBars.Options.AddHiddenCommand((int)CommandBarsIDs.Undo);
            CommandBars.Options.AddHiddenCommand((int)CommandBarsIDs.Redo);
            CommandBars.Options.ShowExpandButtonAlways = false;
            CommandBars.Options.ToolBarScreenTips = false;
            CommandBars.Options.ToolBarAccelTips = false;
            CommandBars.Options.ShowPopupBarToolTips = true;
            CommandBars.Options.FloatToolbarsByDoubleClick = false;
            CommandBars.Options.UseDisabledIcons = true;
            CommandBars.Options.AlwaysShowFullMenus = false;
            // Recalculates bar layout after all buttons and options are set.
            CommandBars.RecalcLayout();

            Toolbar.Closeable = false;
            Toolbar.Customizable = false;
            Toolbar.ShowExpandButton = false;
            // The Information bar is built but hidden, so only FormatBar shows.
            Toolbar.Visible = false;
            FormatBar.Closeable = false;
            FormatBar.Customizable = false;
            FormatBar.ShowExpandButton = true;
            FormatBar.ShowGripper = false;

            //Key shortcuts - keep in mind ctrl + x/c/v is overriden without this code (does work)
            if (SessionSettings.SchoolSettings.SchoolName == "University of Renteno Law School")
            {
                // FCONTROL marks each binding as Ctrl plus the given key. For the one hardcoded
                // school Ctrl+Q finishes and Ctrl+O adds a section; elsewhere Ctrl+F finishes and
                // Ctrl+Q adds a section.
                CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('Q'), (int)CommandBarsIDs.CompleteExam);
                if (SessionSettings.SchoolSettings.AddQuestion)
                {
                    CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('O'), (int)CommandBarsIDs.NewQuestion);
                }
            } else
            {
                CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('F'), (int)CommandBarsIDs.CompleteExam);
                if (SessionSettings.SchoolSettings.AddQuestion)
                {
                    CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('Q'), (int)CommandBarsIDs.NewQuestion);
                }
            }
            if (pExamInformation.IsSpellCheckEnable)
            {
                // Ctrl+S runs spell check only when the exam enables it, matching the button added
                // above.
                CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('S'), (int)CommandBarsIDs.SpellCheck);
            }
            CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('B'), (int)CommandBarsIDs.Bold);
            CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('I'), (int)CommandBarsIDs.Italic);
            CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('U'), (int)CommandBarsIDs.Underline);
            CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('Z'), (int)CommandBarsIDs.Undo);
            CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('Y'), (int)CommandBarsIDs.Redo);
            CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('X'), (int)CommandBarsIDs.Cut);
            if (SessionSettings.SchoolSettings.AllowCopy)
            {
                // Ctrl+C is bound only when copying is allowed; Ctrl+X and Ctrl+V are bound in
                // every case.
                CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('C'), (int)CommandBarsIDs.Copy);
            }
            CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('V'), (int)CommandBarsIDs.Paste);
            CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('P'), (int)CommandBarsIDs.Par);
            CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('L'), (int)CommandBarsIDs.JustifyLeft);
            CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('R'), (int)CommandBarsIDs.JustifyRight);
            CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('E'), (int)CommandBarsIDs.JustifyCener);
            CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('N'), (int)CommandBarsIDs.NewPage);
            // Keys are bound by character code, so Ctrl with '+' or '-' changes the essay zoom.
            CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('+'), (int)CommandBarsIDs.ResizeUp);
            CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('-'), (int)CommandBarsIDs.ResizeDown);
            CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('W'), (int)CommandBarsIDs.ViewQuestion);
            if (examViewerInitialized)
                CommandBars.KeyBindings.Add(FCONTROL, Convert.ToInt32('`'), (int)CommandBarsIDs.SplitView);

            FormatBar.Closeable = false;
            FormatBar.Customizable = false;
            CommandBars.VisualTheme = XtremeCommandBars.XTPVisualTheme.xtpThemeOffice2003;
        }

        private void CommandBars_UpdateEvent(object sender, AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent eventArgs)
        {
            //Update Essay Questions
            if(!isMultiChoiceSelected && pExamInformation.NumberOfEssayQuestion > 0)
            {
                // The command bars poll each control through this event; UpdatePeriod is set to
                // 100 on return to the exam and to 300000 when the exam is hidden or finishing.
                switch (eventArgs.control.Id)
                {
                    case (int)CommandBarsIDs.Bold:
                        // Checked states mirror the selection of the current essay box, e.g. Bold
                        // shows pressed while the selected text is bold.
                        eventArgs.control.Checked = essayBox[pQuestionManager.CurrentQuestion - 1].SelectedTextBold;
                        break;
                    case (int)CommandBarsIDs.Underline:
                        eventArgs.control.Checked = essayBox[pQuestionManager.CurrentQuestion - 1].SelectedTextUnderline;
                        break;
                    case (int)CommandBarsIDs.Italic:
                        eventArgs.control.Checked = essayBox[pQuestionManager.CurrentQuestion - 1].SelectedTextItalics;
                        break;
                    case (int)CommandBarsIDs.Copy:
                        eventArgs.control.Enabled = essayBox[pQuestionManager.CurrentQuestion - 1].EnableCutCopy;
                        break;
                    case (int)CommandBarsIDs.Cut:
                        eventArgs.control.Enabled = essayBox[pQuestionManager.CurrentQuestion - 1].EnableCutCopy;
                        break;
                    case (int)CommandBarsIDs.Paste:
                        eventArgs.control.Enabled = essayBox[pQuestionManager.CurrentQuestion - 1].EnablePaste;
                        break;
                    case (int)CommandBarsIDs.Undo:
                        eventArgs.control.Enabled = essayBox[pQuestionManager.CurrentQuestion - 1].UndoAvailable;
                        break;
                    case (int)CommandBarsIDs.Redo:
                        eventArgs.control.Enabled = essayBox[pQuestionManager.CurrentQuestion - 1].RedoAvailable;
                        break;
                    case (int)CommandBarsIDs.ResizeUp:
                        // Zoom limits match increaseExamBoxSize and decreaseExamBoxSize: + turns
                        // off at 20, - turns off at 10.
                        eventArgs.control.Enabled = EssayBoxZoomSize < 20;
                        break;
                    case (int)CommandBarsIDs.ResizeDown:
                        eventArgs.control.Enabled = EssayBoxZoomSize > 10;
                        break;
                }
            }
        }

        private void CommandBars_Execute(object sender, AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            // Every essay command acts on essayBox[CurrentQuestion - 1], the box whose tab is
            // selected.
            switch (e.control.Id)
            {
                case (int)CommandBarsIDs.Bold:
                    // Each SetFontStyle call passes the font style plus a second number that
                    // differs per style.
                    essayBox[pQuestionManager.CurrentQuestion - 1].SetFontStyle(FontStyle.Bold, 8);
                    break;
                case (int)CommandBarsIDs.Italic:
                    essayBox[pQuestionManager.CurrentQuestion - 1].SetFontStyle(FontStyle.Italic, 7);
                    break;
                case (int)CommandBarsIDs.Underline:
                    essayBox[pQuestionManager.CurrentQuestion - 1].SetFontStyle(FontStyle.Underline, 9);
                    break;
                case (int)CommandBarsIDs.JustifyLeft:
                    // Alignment codes follow the command ids: 1 for left, 2 for center, 3 for
                    // right.
                    essayBox[pQuestionManager.CurrentQuestion - 1].SetAlignment(1);
                    break;
                case (int)CommandBarsIDs.JustifyCener:
                    essayBox[pQuestionManager.CurrentQuestion - 1].SetAlignment(2);
                    break;
                case (int)CommandBarsIDs.JustifyRight:
                    essayBox[pQuestionManager.CurrentQuestion - 1].SetAlignment(3);
                    break;
                case (int)CommandBarsIDs.Cut:
                    // TextCutCopy(false) cuts and TextCutCopy(true) copies, matching the Cut and
                    // Copy cases.
                    essayBox[pQuestionManager.CurrentQuestion - 1].TextCutCopy(false);
                    break;
                case (int)CommandBarsIDs.Copy:
                    essayBox[pQuestionManager.CurrentQuestion - 1].TextCutCopy(true);
                    break;
                case (int)CommandBarsIDs.Paste:
                    essayBox[pQuestionManager.CurrentQuestion - 1].TextPaste();
                    break;
                case (int)CommandBarsIDs.Par:
                    // Inserts ¶, § or • at the caret of the current essay box.
                    essayBox[pQuestionManager.CurrentQuestion - 1].InsertSpecialCharacter("¶");
                    break;
                case (int)CommandBarsIDs.Section:
                    essayBox[pQuestionManager.CurrentQuestion - 1].InsertSpecialCharacter("§");
                    break;
                case (int)CommandBarsIDs.BulletPoint:
                    essayBox[pQuestionManager.CurrentQuestion - 1].InsertSpecialCharacter("•");
                    break;
                case (int)CommandBarsIDs.SpellCheck:
                    ActivateSpellCheck();
                    break;
                case (int)CommandBarsIDs.ResizeUp:
                    increaseExamBoxSize();
                    break;
                case (int)CommandBarsIDs.ResizeDown:
                    decreaseExamBoxSize();
                    break;
                case (int)CommandBarsIDs.ViewQuestion:
                    HideExam();
                    break;
                case (int)CommandBarsIDs.SplitView:
                    if (examViewerInitialized)
                        SplitView(IsSplitView);
                    break;
                case (int)CommandBarsIDs.NewPage:
                    // A page break moves the caret and changes counts, so both info-pane refreshes
                    // run straight after it.
                    essayBox[pQuestionManager.CurrentQuestion - 1].InsertPageBreak();
                    essayBox_UpdateCursorMoveQuestionInformation();
                    essayBox_UpdateTextChangeQuestionInformation();
                    break;
                case (int)CommandBarsIDs.Redo:
                    essayBox[pQuestionManager.CurrentQuestion - 1].EBBRedo();
                    break;
                case (int)CommandBarsIDs.Undo:
                    essayBox[pQuestionManager.CurrentQuestion - 1].EBBUndo();
                    break;
                case (int)CommandBarsIDs.CompleteExam:
                    // FINISH EXAM and Ctrl+F (or Ctrl+Q for one school) open the confirmation
                    // screen; nothing is saved until the Complete Exam button is clicked.
                    FinishExam();
                    break;
                case (int)CommandBarsIDs.NewQuestion:
                    AddQuestion();
                    break;
            }
        }

        private void DockingPaneManager_Action(object sender, AxXtremeDockingPane._DDockingPaneEvents_ActionEvent e)
        {
            // Keeps the caption of the pane involved in the latest docking action.
            previousTab = e.pane.TabCaption;
        }

        private void DockingPaneManager_AttachPaneEvent(object sender, AxXtremeDockingPane._DDockingPaneEvents_AttachPaneEvent e)
        {
            // Each pane's user control is created the first time its pane attaches; assigning its
            // window handle to the pane makes the pane host it. The null checks keep later
            // attaches from creating a second control.
            switch (e.item.TabCaption)
            {
                case "Info":
                    if (pucDockingPage == null)
                    {
                        pucDockingPage = new UserControls.ucDockingPane();
                        e.item.Handle = pucDockingPage.Handle.ToInt32();
                    }
                    break;
                case "Shortcut Key Legend":
                    if (pucHelp == null)
                    {
                        pucHelp = new UserControls.ucHelp();
                        // The legend is told which shortcuts apply: copy, the Q-to-finish variant
                        // for school names containing the fixed word, spell check and take-home
                        // mode, then builds its text.
                        pucHelp.setIsCopyEnabled(pExamInformation.AllCopyAndPaste);
                        if (SessionSettings.SchoolSettings.SchoolName.Contains("Renteno"))
                        {
                            pucHelp.IsQFinish(true);
                        }
                        pucHelp.setIsSpellCheckEnabled(pExamInformation.IsSpellCheckEnable);
                        pucHelp.setIsTakeHomeExam(pExamInformation.ExamType == 3);
                        pucHelp.setShortCutKeyText();
                        e.item.Handle = pucHelp.Handle.ToInt32();
                    }
                    break;
                case "Spell Check":
                    if (pucSpellCheck == null)
                    {
                        pucSpellCheck = new UserControls.ucSpellCheck();
                        e.item.Handle = pucSpellCheck.Handle.ToInt32();
                        pucSpellCheck.Visible = true;
                        // The spell-check engine and all event handlers are set up together with
                        // the pane control, and spellingActivated is set so ActivateSpellCheck
                        // does not subscribe them a second time.
                        pSpellCheck = new DorreLia.SpellCheck.SpellCheck();

                        //Spell Check Events
                        pucSpellCheck.IgnoreWord += new UserControls.ucSpellCheck.IgnoredWordHandler(spellCheckForm_IgnoreWord);
                        // Ignore and Ignore All share one handler, as do Change and Change All;
                        // the event arguments carry the All flag.
                        pucSpellCheck.IgnoreAllWords += new UserControls.ucSpellCheck.IgnoredWordHandler(spellCheckForm_IgnoreWord);
                        pucSpellCheck.ChangeWord += new UserControls.ucSpellCheck.ChangeWordHandler(spellCheckForm_ChangeWord);
                        pucSpellCheck.ChangeAllWords += new UserControls.ucSpellCheck.ChangeWordHandler(spellCheckForm_ChangeWord);
                        pucSpellCheck.AddToDictionary += new UserControls.ucSpellCheck.AddToDictionaryEvent(spellCheckForm_AddToDictionary);
                        pucSpellCheck.CloseSpellCheck += new UserControls.ucSpellCheck.SpellCheckClosing(spellCheckForm_CloseSpellCheck);
                        pucSpellCheck.StartSpellCheck += new UserControls.ucSpellCheck.SpellCheckStart(spellCheckForm_StartSpellCheck);

                        spellingActivated = true;
                    }
                    break;
                case "Find":
                    if (pucFind == null)
                    {
                        pucFind = new UserControls.ucFind();
                        e.item.Handle = pucFind.Handle.ToInt32();
                        pucFind.Visible = true;
                        // Find events route to the current essay box; closing Find or changing the
                        // search word only removes the highlight.
                        pucFind.CloseFind += new UserControls.ucFind.FindClosing(findForm_CloseFind);
                        pucFind.StartFind += new UserControls.ucFind.FindStart(findForm_FindWord);
                        pucFind.WordChange += new UserControls.ucFind.FindWordChange(findForm_FindWordChange);
                    }
                    break;
            }
        }

        private void EnableCommandBars(bool enabled, bool splitScreen)
        {
            //Enable Spell Check
            if (pExamInformation.IsSpellCheckEnable)
            {
                // Spell check is only looked up when the exam enabled it, because BuildToolBars
                // only creates the button in that case; the same rule holds for NewQuestion and
                // Copy below.
                FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.SpellCheck, Type.Missing, Type.Missing).Enabled = enabled;
            }

            // Example: the multiple-choice tab calls (false, true), disabling formatting but
            // keeping SPLIT; the viewer tab calls (false, false), disabling both.
            FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.JustifyCener, Type.Missing, Type.Missing).Enabled = enabled;
            FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.Bold, Type.Missing, Type.Missing).Enabled = enabled;
            FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.Underline, Type.Missing, Type.Missing).Enabled = enabled;
            FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.Italic, Type.Missing, Type.Missing).Enabled = enabled;
            FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.JustifyLeft, Type.Missing, Type.Missing).Enabled = enabled;
            FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.JustifyRight, Type.Missing, Type.Missing).Enabled = enabled;

            if (SessionSettings.SchoolSettings.AddQuestion)
            {
                FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.NewQuestion, Type.Missing, Type.Missing).Enabled = enabled;
            }

            if (SessionSettings.SchoolSettings.AllowCopy)
            {
                FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.Copy, Type.Missing, Type.Missing).Enabled = enabled;
            }
            FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.Cut, Type.Missing, Type.Missing).Enabled = enabled;
            FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.Paste, Type.Missing, Type.Missing).Enabled = enabled;
            FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.Par, Type.Missing, Type.Missing).Enabled = enabled;
            FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.Section, Type.Missing, Type.Missing).Enabled = enabled;
            FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.BulletPoint, Type.Missing, Type.Missing).Enabled = enabled;
            FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.NewPage, Type.Missing, Type.Missing).Enabled = enabled;

            FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.Redo, Type.Missing, Type.Missing).Enabled = enabled;
            FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.Undo, Type.Missing, Type.Missing).Enabled = enabled;
            FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.ResizeUp, Type.Missing, Type.Missing).Enabled = enabled;
            FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.ResizeDown, Type.Missing, Type.Missing).Enabled = enabled;
            FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.ViewQuestion, Type.Missing, Type.Missing).Enabled = enabled;
            if (examViewerInitialized)
                FormatBar.FindControl(CommandBars, (short)CommandBarsIDs.SplitView, Type.Missing, Type.Missing).Enabled = splitScreen;

            // Recalculates bar layout after the enabled states change.
            CommandBars.RecalcLayout();
        }

        private void CommandBars_ResizeEvent(object sender, EventArgs e)
        {
            resizeControl();
        }

        private void ActivateSpellCheck()
        {
            // Spell checking only works on essay boxes, so it does nothing on the multiple-choice
            // panel.
            if (isMultiChoiceSelected)
                return;

            // Normally spellingActivated is already true from the attach handler; this branch only
            // runs if the pane was never attached.
            if (!spellingActivated)
            {
                pSpellCheck = new DorreLia.SpellCheck.SpellCheck();

                //Spell Check Events
                pucSpellCheck.IgnoreWord += new UserControls.ucSpellCheck.IgnoredWordHandler(spellCheckForm_IgnoreWord);
                pucSpellCheck.IgnoreAllWords += new UserControls.ucSpellCheck.IgnoredWordHandler(spellCheckForm_IgnoreWord);
                pucSpellCheck.ChangeWord += new UserControls.ucSpellCheck.ChangeWordHandler(spellCheckForm_ChangeWord);
                pucSpellCheck.ChangeAllWords += new UserControls.ucSpellCheck.ChangeWordHandler(spellCheckForm_ChangeWord);
                pucSpellCheck.AddToDictionary += new UserControls.ucSpellCheck.AddToDictionaryEvent(spellCheckForm_AddToDictionary);
                pucSpellCheck.CloseSpellCheck += new UserControls.ucSpellCheck.SpellCheckClosing(spellCheckForm_CloseSpellCheck);
                pucSpellCheck.StartSpellCheck += new UserControls.ucSpellCheck.SpellCheckStart(spellCheckForm_StartSpellCheck);

                spellingActivated = true;
            }
            // Resetting to 0 starts each activation from the beginning of the essay unless
            // RunSpellCheck narrows it to a selection.
            pSpellCheck.ResetCurrentPositionTo = 0;
            pucSpellCheck.SpellCheckStatus = 1;
            RunSpellCheck();
        }

        //Spell Check 
        private void RunSpellCheck()
        {
            //start positon = Position to start the spell check at, and to set to 0 
            string eventName = "Run Spell Check";

            // Any previous dictionary is released first, so only one Hunspell instance is loaded
            // at a time.
            if (SpellChecker != null)
                if (!SpellChecker.IsDisposed)
                {
                    SpellChecker.Dispose();
                }

            //Check for Error
            if (!pFilesPaths.doesFileExist(pFilesPaths.EBBAppPath + "Hunspellx86.dll"))
            {
                ErrorLog.RecordError(CLASS_NAME, eventName, "Dictionary DLL Missing", false);
                pucSpellCheck.SpellCheckStatus = 4;
                return;
            }
            if ((!pFilesPaths.doesFileExist(pFilesPaths.EBBAppPath + "en_US.aff")) || (!pFilesPaths.doesFileExist(pFilesPaths.EBBAppPath + "en_US.dic")))
            {
                ErrorLog.RecordError(CLASS_NAME, eventName, "Unable to load Dictionary", false);
                pucSpellCheck.SpellCheckStatus = 4;
                return;
            }

            // The pane is shown before loading so status changes are visible.
            DockingPaneManager.ShowPane(3);
            try
            {
                // The dictionary is reloaded from the files on every run, so words added through
                // Add to Dictionary last only until the next run.
                SpellChecker = new NHunspell.Hunspell(pFilesPaths.EBBAppPath + "en_US.aff", pFilesPaths.EBBAppPath + "en_US.dic");
            }
            catch (Exception Ex)
            {
                ErrorLog.RecordError(CLASS_NAME, eventName, Ex + " Unable to load Dictionary into HunSpell", false);
                pucSpellCheck.SpellCheckStatus = 4;
                return;
            }

            // Status 1 is the value set while checking is running.
            pucSpellCheck.SpellCheckStatus = 1;
            //Check for text
            if (essayBox[pQuestionManager.CurrentQuestion - 1].GetSelectedTextLength > 3)
            {
                // Example: a 40-character selection starting at 120 checks from 120 to 160;
                // selections of 3 characters or fewer check the whole text.
                pSpellCheck.CurrentPosition = essayBox[pQuestionManager.CurrentQuestion - 1].GetSelectedTextStart;
                endSpellCheckPosition = essayBox[pQuestionManager.CurrentQuestion - 1].GetSelectedTextStart + essayBox[pQuestionManager.CurrentQuestion - 1].GetSelectedTextLength;
                selectedTextSpellCheck = true;
            }
            else
            {
                selectedTextSpellCheck = false;
            }

            // Runs the word loop until the first misspelling or the end.
            RestartSpellCheck();
        }

        private void RestartSpellCheck()
        {
            // RestartSpellCheck is also reached from the dialog events after the end of text
            // disposed the dictionary, in which case RunSpellCheck reloads it.
            if (SpellChecker.IsDisposed)
            {
                RunSpellCheck();
            }

            // Cleared before the loop so it only stops on a word found in this pass.
            misspelled = false;
            do
            {
                // Reads the word at CurrentPosition; an empty Text means no word was found there,
                // and both branches then assign CurrentPosition before the loop test.
                SpellCheck.Word foundWord = GetWordFromPosition();
                if (foundWord.Text != "")
                {
                    CheckSpellCheck(foundWord);
                    pSpellCheck.CurrentPosition = 1;
                }
                else
                {
                    pSpellCheck.CurrentPosition = 1;
                }

            } while (pSpellCheck.CurrentPosition < essayBox[pQuestionManager.CurrentQuestion - 1].GetTextLength && misspelled == false);

            // Without a selection the end is the text length at this moment, which can change
            // after Change and Change All.
            if (!selectedTextSpellCheck)
            {
                endSpellCheckPosition = essayBox[pQuestionManager.CurrentQuestion - 1].GetTextLength;
            }
            //if end of text
            if (pSpellCheck.CurrentPosition >= endSpellCheckPosition)
            {
                // Status 3 is set at the end of the range and the dictionary released, so the next
                // restart reloads it.
                pucSpellCheck.SpellCheckStatus = 3;
                if (!SpellChecker.IsDisposed)
                {
                    SpellChecker.Dispose();
                }
            }
        }

        private SpellCheck.Word GetWordFromPosition()
        {
            // Words are found in the plain EssayText of the current box, so Start and Length refer
            // to plain-text positions.
            return SpellCheck.Word.GetWordFromPosition(essayBox[pQuestionManager.CurrentQuestion - 1].EssayText, pSpellCheck.CurrentPosition);
        }

        private void CheckSpellCheck(Word wordToCheck)
        {
            bool wordOkay = true;
            
            // The dictionary check comes first; the ignore list is only consulted for words the
            // dictionary rejects.
            wordOkay = SpellChecker.Spell(wordToCheck.Text);

            misspelled = false;
            // A word is reported only when Hunspell rejects it and it is not on the ignore list;
            // the word is then highlighted, scrolled into view and offered with suggestions.
            if ((!wordOkay) && (!pSpellCheck.isWordInIgnoreList(wordToCheck.Text)))
            {
                //We found a word that is not in the dictionary                
                replaceWord = wordToCheck;
                pucSpellCheck.FillProblemText = replaceWord.Text;
                misspelled = true;

                // Highlighting uses replaceWord's Start and Length so the change handler can later
                // replace exactly this range.
                essayBox[pQuestionManager.CurrentQuestion - 1].HighlightTheWord(replaceWord.Start, replaceWord.Length);
                essayBox[pQuestionManager.CurrentQuestion - 1].ScrollToCaret();

                //We now have the suggestions so we can use them in our dialog
                pucSpellCheck.SuggestionsInBox = SpellChecker.Suggest(wordToCheck.Text);
            }
        }

        private void spellCheckForm_StartSpellCheck(object sender, EventArgs e)
        {
            // The pane's start button takes the same path as the toolbar button and Ctrl+S.
            ActivateSpellCheck();
        }

        private void spellCheckForm_CloseSpellCheck(object sender, EventArgs e)
        {
            // Status 2 is the value set on close; the highlight is removed and the position set to
            // the end of the text.
            pucSpellCheck.SpellCheckStatus = 2;
            essayBox[pQuestionManager.CurrentQuestion - 1].UnHighlightTheWord();
            pSpellCheck.ResetCurrentPositionTo = essayBox[pQuestionManager.CurrentQuestion - 1].GetTextLength;
        }

        private void spellCheckForm_IgnoreWord(object sender, IgnoreEventArgs e)
        {
            // Ignore All adds the current word to the ignore list so later occurrences pass; a
            // plain Ignore skips only this occurrence.
            if (e.IgnoreAllWords) pSpellCheck.AddWordsToIgnoreList = replaceWord.Text;
            // The value passed is the ignored word's length plus 1.
            pSpellCheck.CurrentPosition = (e.GetWordToIgnore.Length + 1);
            essayBox[pQuestionManager.CurrentQuestion - 1].UnHighlightTheWord();
            RestartSpellCheck();
        }

        private void spellCheckForm_ChangeWord(object sender, ChangeEventArgs e)
        {
            essayBox[pQuestionManager.CurrentQuestion - 1].UnHighlightTheWord();

            if (e.ChangeAllWords)
            {
                // Change All replaces every occurrence of the misspelled text; Change replaces
                // only the highlighted range.
                essayBox[pQuestionManager.CurrentQuestion - 1].ReplaceAllWords(replaceWord.Text, e.GetWordToChange);
            }
            else
            {
                essayBox[pQuestionManager.CurrentQuestion - 1].ReplaceWord(replaceWord.Start, replaceWord.Length, e.GetWordToChange);
            }
            // Checking resumes after the change; with a selection the end position stays at its
            // old value.
            RestartSpellCheck();
        }

        private void spellCheckForm_AddToDictionary(object sender, AddToDictionaryEvent e)
        {

            // Adds the word to the loaded dictionary only; it is lost when RunSpellCheck next
            // reloads the files.
            SpellChecker.Add(e.GetWordToAdd);
            pSpellCheck.CurrentPosition = (e.GetWordToAdd.Length + 1);
            essayBox[pQuestionManager.CurrentQuestion - 1].UnHighlightTheWord();
            RestartSpellCheck();
        }

        //Find Form
        private void findForm_FindWord(object sender, FindEvent e)
        {
            // The box searches from the pane's start location; FindStatus 1 is set when found and
            // 2 when not.
            bool isFound = essayBox[pQuestionManager.CurrentQuestion - 1].FindWord(e.StartLocation, e.FindWord);
            if(isFound)
            {
                pucFind.FindStatus = 1;
            }
            else
            {
                pucFind.FindStatus = 2;
            }
        }

        private void findForm_FindWordChange(object sender, EventArgs e)
        {
            // Changing the search word removes the previous highlight.
            essayBox[pQuestionManager.CurrentQuestion - 1].UnHighlightTheWord();
        }

        private void findForm_CloseFind(object sender, EventArgs e)
        {
            essayBox[pQuestionManager.CurrentQuestion - 1].UnHighlightTheWord();
        }

        private void ResizeExamFrame()
        {
            //Prevents Resizing before form loaded
            if (!sizeInitialized)
            {
                return;
            }

            // The frame starts below the tab headers by 0.25 × (DPISettings + 4), 25 pixels at 96,
            // spans the full width and fills the rest of the tab strip height.
            ExamFrame.Anchor = AnchorStyles.None;
            ExamFrame.Top = (SectionTabStrip.Top + (int)((decimal).25 * (DorreLia.Models.SessionSettings.DPISettings + 4)));
            ExamFrame.Height = (SectionTabStrip.Height - ExamFrame.Top);
            ExamFrame.Width = Width;
            ExamFrame.Left = 0;
            resizeControl();
        }

        private void ResizeRichtextboxPanel()
        {
            foreach (ucEssayBox CTL in ExamBoxPanel.Controls)
            {
                // Every child of ExamBoxPanel is cast to ucEssayBox, so only essay boxes may be
                // added there; each fills the panel except a 30-pixel right margin and 5-pixel
                // bottom margin.
                CTL.Location = new Point(0, 0);
                CTL.Width = ExamBoxPanel.Width - 30;
                CTL.Height = ExamBoxPanel.Height - 5;
            }
        }

        private void resizeControl()
        {
            //Resize Docking Pane
            int RectLeft = 0;
            int RectTop = 0;
            int RectRight = 0;
            int RectBottom = 0;
            try
            {
                // The docking manager's client rectangle is the area not covered by panes; the
                // toolbar and every panel below are placed inside it.
                DockingPaneManager.GetClientRect(out RectLeft, out RectTop, out RectRight, out RectBottom);
                // The toolbar panel spans the client width at its top with the command bar height.
                PanelToolbar.SetBounds(RectLeft, RectTop, RectRight - RectLeft, CommandBars.Height);

                //Spell Check and Essay View Location and Size
                if (IsSplitView && ExamBoxPanel.Visible)
                {
                    // Example for Height 520, status strip 22, viewer Top 45 and DPISettings 96:
                    // 520 − (45 + 22 + 5) − 5 = 443. The Top used here is the viewer's previous
                    // Top, set again two lines below.
                    ExamViewPDF.Height = this.Height - (ExamViewPDF.Top + StatusStrip.Height + 5) - (int)((decimal).05 * (DorreLia.Models.SessionSettings.DPISettings + 4));
                    // The viewer is kept between one seventh of the control width and the width
                    // minus 65 pixels beyond its left edge.
                    ExamViewPDF.MinimumSize = new Size(Width / 7, ExamViewPDF.Height);
                    ExamViewPDF.Left = RectLeft + 5;
                    ExamViewPDF.MaximumSize = new Size(Width - (ExamViewPDF.Left + 65), this.Height);
                    ExamViewPDF.Top = PanelToolbar.Height + 5;
                    // The essay panel starts at the viewer's right edge and takes the remaining
                    // width.
                    ExamBoxPanel.SetBounds(ExamViewPDF.Left + ExamViewPDF.Width, RectTop + PanelToolbar.Height + 5, this.Width - ExamBoxPanel.Left - 5, this.Height - (ExamBoxPanel.Top + StatusStrip.Height + 5) - (int)((decimal).05 * (DorreLia.Models.SessionSettings.DPISettings + 4)));
                    examFileView.Top = 0;
                    examFileView.Left = 0;
                    examFileView.Height = ExamViewPDF.Height - 15;
                    examFileView.Width = ExamViewPDF.Width - 10;
                }
                else
                {
                    // SetBounds arguments are evaluated before the move, so the width and height
                    // use the panel's previous Left and Top; the next line recomputes Width from
                    // the new Left.
                    ExamBoxPanel.SetBounds(RectLeft + 5, RectTop + PanelToolbar.Height + 5, this.Width - ExamBoxPanel.Left - 5, this.Height - (ExamBoxPanel.Top + StatusStrip.Height + 5) - (int)((decimal).05 * (DorreLia.Models.SessionSettings.DPISettings + 4)));
                    ExamBoxPanel.Width = this.Width - ExamBoxPanel.Left;
                }

                //Exam Viewer Location
                if (examViewerInitialized && IsSplitView == false && ExamViewPDF.Visible == true)
                {
                    ExamViewPDF.MaximumSize = new Size(Width, this.Height);
                    // Full-width viewer mode: the viewer sits where the essay panel is, 0.3 ×
                    // (DPISettings + 4) shorter, 30 pixels at 96.
                    ExamViewPDF.Height = ExamBoxPanel.Height - (int)((decimal).3 * (DorreLia.Models.SessionSettings.DPISettings + 4));
                    ExamViewPDF.Width = this.Width - RectLeft + 5;
                    ExamViewPDF.Left = RectLeft + 5;
                    ExamViewPDF.Top = ExamBoxPanel.Top;
                    examFileView.Top = 0;
                    examFileView.Left = 0;
                    examFileView.Width = ExamViewPDF.Width;
                    examFileView.Height = ExamViewPDF.Height - 20;
                }

                //Multiple Choice Location
                if (multipleChoiceInitialized)
                {
                    if (pExamInformation.NumberOfMultiChoiceQuestion > 0)
                    {
                        // In split view the multiple-choice panel takes the place of the essay
                        // panel to the right of the viewer.
                        if (IsSplitView)
                        {
                            //Spell Check Location and Size
                            ExamViewPDF.Height = this.Height - (ExamViewPDF.Top + StatusStrip.Height + 5) - (int)((decimal).05 * (SessionSettings.DPISettings + 4));
                            ExamViewPDF.MinimumSize = new Size(Width / 7, ExamViewPDF.Height);
                            ExamViewPDF.Left = RectLeft + 5;
                            ExamViewPDF.MaximumSize = new Size(Width - (ExamViewPDF.Left + 65), this.Height);
                            ExamViewPDF.Top = (PanelToolbar.Height + 5);
                            MultipleChoicePanel.Height = ExamBoxPanel.Height - (int)((decimal).3 * (DorreLia.Models.SessionSettings.DPISettings + 4));
                            MultipleChoicePanel.Left = ExamViewPDF.Left + ExamViewPDF.Width;
                            MultipleChoicePanel.Width = this.Width - MultipleChoicePanel.Left - 5;
                            MultipleChoicePanel.Top = ExamBoxPanel.Top;
                        } else
                        {
                            MultipleChoicePanel.Left = ExamBoxPanel.Left + 5;
                            MultipleChoicePanel.Top = ExamBoxPanel.Top;                            
                            MultipleChoicePanel.Height = ExamBoxPanel.Height - (int)((decimal).3 * (SessionSettings.DPISettings + 4));
                            if (pExamInformation.MultipleChoiceQuestions == null || pExamInformation.MultipleChoiceQuestions.Count == 0)
                            {
                                // The bubble sheet is only as wide as one bubble row plus 20
                                // pixels.
                                MultipleChoicePanel.Width = multipleChoiceBubbleSheet[0].Width + 20;
                            }
                            else
                            {
                                MultipleChoicePanel.Width = ExamBoxPanel.Width - 40;
                                var topLocation = 0;
                                foreach (var multipleChoiceUserControl in multipleChoiceQuestions)
                                {
                                    // Each question control is resized first because its height is
                                    // read right after; example: heights 60 and 80 give tops 0 and
                                    // 70.
                                    multipleChoiceUserControl.ResizeControl();
                                    multipleChoiceUserControl.Width = MultipleChoicePanel.Width - 20;
                                    multipleChoiceUserControl.Top = topLocation;
                                    topLocation = (multipleChoiceUserControl.multipleChoiceHeight + 10) + topLocation;
                                }
                            }
                        }
                    }
                }

                // Button, label and essay layout run only after LoadControl finished building
                // them.
                if (displayInitialized)
                {
                    resizeButtons();
                    resizeLabels();
                    ResizeRichtextboxPanel();
                }
            }
            catch
            {
            }
        }

        protected override Point ScrollToControl(Control activeControl)
        {
            // Returning the current display location keeps the scroll position unchanged when a
            // child control gets focus.
            return DisplayRectangle.Location;
        }

        private void resizeLabels()
        {
            // Example with DPISettings 96 and Width 980: labelWidth is 40, each label is 940 wide
            // and its Left is 490 − 470 = 20.
            int labelWidth = (int)(new decimal(.4) * (DorreLia.Models.SessionSettings.DPISettings + 4));

            lblMulitNotice.Width = Width - labelWidth;
            lblDisplaySave.Width = Width - labelWidth;
            lblManualUpload.Width = Width - labelWidth;
            lblQuit.Width = Width - labelWidth;
            lblCurrentEvent.Width = Width - labelWidth;

            // Centers the save message halfway between the top and the retry button: retry Top 300
            // and label height 20 give Top 140.
            lblDisplaySave.Top = (btnNetworkRetry.Top / 2) - (lblDisplaySave.Height / 2);
            lblManualUpload.Top = lblDisplaySave.Top;

            lblMulitNotice.Left = (Width / 2) - (lblMulitNotice.Width / 2);
            lblManualUpload.Left = (Width / 2) - (lblManualUpload.Width / 2);
            lblDisplaySave.Left = (Width / 2) - (lblDisplaySave.Width / 2);
            lblQuit.Left = (Width / 2) - (lblQuit.Width / 2);
            lblCurrentEvent.Left = (Width / 2) - (lblCurrentEvent.Width / 2);

            ProgressBar1.Width = Width - labelWidth;
            ProgressBar1.Left = (Width / 2) - (ProgressBar1.Width / 2);
            // The progress bar sits 20 pixels above the bottom, the event label 10 pixels above
            // the bar, and the notice 10 pixels above the return button.
            ProgressBar1.Top = Height - (ProgressBar1.Height + 20);
            lblCurrentEvent.Top = ProgressBar1.Top - (lblCurrentEvent.Height + 10);
            lblMulitNotice.Top = btnExamReturn.Top - (lblMulitNotice.Height + 10);

            // The manual upload title sits 20 pixels above the manual upload text.
            lblManualUploadTitle.Top = lblManualUpload.Top - lblManualUploadTitle.Height - 20;
            lblManualUploadTitle.Left = (Width / 2) - (lblManualUploadTitle.Width / 2);
        }

        private void resizeButtons()
        {
            //Exam Options Buttons
            if (pExamInformation.ExamType == 3)
            {
                // Take-home shows three buttons. Example with Width 980 and 171-pixel buttons:
                // save at 405, complete at 405 − 256 = 149, return at 405 + 256 = 661.
                btnSaveTakeHome.Left = (Width / 2) - (btnSaveTakeHome.Width / 2);
                btnCompleteExam.Left = btnSaveTakeHome.Left - (btnSaveTakeHome.Width + (btnSaveTakeHome.Width / 2));
                btnExamReturn.Left = btnSaveTakeHome.Left + (btnSaveTakeHome.Width + (btnSaveTakeHome.Width / 2));
            }
            else
            {
                // Other exam types show two buttons around the center: complete at 490 − 213 = 277
                // and return at 490 + 42 = 532 for Width 980.
                btnCompleteExam.Left = (Width / 2) - (btnCompleteExam.Width + (btnCompleteExam.Width / 4));
                btnExamReturn.Left = (Width / 2) + (btnCompleteExam.Width / 4);
            }
            // All end-screen buttons share one row at half the control height.
            btnExamReturn.Top = (Height / 2);
            btnSaveTakeHome.Top = btnExamReturn.Top;
            btnCompleteExam.Top = btnExamReturn.Top;
            btnExamReturn.Top = btnCompleteExam.Top;

            //Return Buttons
            btnShutdownEBB.Top = (lblCurrentEvent.Top - (btnShutdownEBB.Height + 30));
            btnNetworkRetry.Top = (btnShutdownEBB.Top - (btnNetworkRetry.Height + 30));

            btnShutdownEBB.Left = (Width / 2) - (btnShutdownEBB.Width / 2);
            // A Left past 1000 is recomputed from the client width instead of the control width.
            if (btnShutdownEBB.Left > 1000)
            {
                btnShutdownEBB.Left = (this.ClientSize.Width - btnShutdownEBB.Width) / 2;
            }
            btnNetworkRetry.Left = (Width / 2) - (btnNetworkRetry.Width / 2);
            btnSaveExternal.Left = (Width / 2) - (btnSaveExternal.Width / 2);
            // The external-save button sits one and a half button heights above the shutdown
            // button.
            btnSaveExternal.Top = (btnShutdownEBB.Top - (btnSaveExternal.Height + (btnSaveExternal.Height / 2)));
        }

        //User Control
        private void ucExam_Resize(object sender, EventArgs e)
        {
            // The tab strip fills the control above the status strip and is 3 pixels wider than
            // the control.
            SectionTabStrip.Location = new Point(0, 0);
            SectionTabStrip.Size = Size;
            SectionTabStrip.Height = (Height - StatusStrip.Height);
            SectionTabStrip.Width = Width + 3;
            StatusStrip.Left = 0;
            StatusStrip.Width = Width;
            // The status strip is pinned to the bottom edge at full width.
            StatusStrip.Top = (Height - StatusStrip.Height);
            // The frame is then fitted inside the tab strip, unless SizeInitialized has not been
            // called yet.
            ResizeExamFrame();
        }

        //MULTIPLE CHOICE 
        private void BuildMultiChoice()
        {
            // The question-list layout is used when the exam supplies questions; otherwise the
            // numbered bubble sheet is built.
            if (pExamInformation.MultipleChoiceQuestions != null && pExamInformation.MultipleChoiceQuestions.Count > 0)
            {
                BuildMutlipleChoiceQuestions();
            }
            else
            {
                BuildBubbleSheet();
            }
        }

        private void BuildMutlipleChoiceQuestions()
        {
            // The answer log is "<BackupFileName>--multi.log"; every answer control is given this
            // path.
            String multipleChoiceLogFile = pExamInformation.BackupFileName + "--multi.log";
            multipleChoiceQuestions = new List<UserControls.ucMultiChoice>();
            int answerOptionLocation = 0;
            int questionLocation = 0;
            // Question controls are stacked in an auto-sized inner panel, which sits inside the
            // scrolling MultipleChoicePanel.
            var finalPanel = new Panel();
            pExamInformation.NumberOfMultiChoiceQuestion = pExamInformation.MultipleChoiceQuestions.Count;
            pManageMultipleChoice = new ManageMultipleChoice(pExamInformation.NumberOfMultiChoiceQuestion);
            createMultipleChoiceLog(multipleChoiceLogFile);
            // Controls are created in question Number order, so the stack runs from the lowest
            // number down.
            foreach (var multipleChoiceQuestion in pExamInformation.MultipleChoiceQuestions.OrderBy(x => x.Number).ToList())
            {
                UserControls.ucMultiChoice multipleChoiceControl = new UserControls.ucMultiChoice(multipleChoiceQuestion, multipleChoiceLogFile, Models.SessionSettings.DPISettings, false);
                multipleChoiceControl.Parent = finalPanel;
                multipleChoiceControl.Location = new Point(answerOptionLocation, questionLocation);
                multipleChoiceControl.MultipleChanged += new System.EventHandler(multipleChoiceLoadedChange);
                multipleChoiceControl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                finalPanel.Controls.Add(multipleChoiceControl);
                // Each control starts 20 pixels below the previous one's height; resizeControl
                // later restacks them with 10-pixel gaps after resizing.
                questionLocation = multipleChoiceControl.MultipleChoiceHeight + 20 + questionLocation;
                multipleChoiceQuestions.Add(multipleChoiceControl);
            }
            finalPanel.AutoScroll = false;
            finalPanel.AutoSize = true;
            MultipleChoicePanel.Controls.Add(finalPanel);
            finalPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // Only vertical scrolling is kept for the question list.
            MultipleChoicePanel.HorizontalScroll.Visible = false;
            MultipleChoicePanel.HorizontalScroll.Enabled = false;
            if (pExamInformation.MultipleChoiceQuestions.Count > 0)
            {
                // The multiple-choice tab is added after all essay tabs, so it is always last;
                // AddEssayBox keeps it last when sections are added.
                AddTab("Multiple Choice");
            }
            pExamInformation.MultiChoiceTab = SectionTabStrip.TabCount - 1;
            multipleChoiceInitialized = true;
        }

        private void BuildBubbleSheet()
        {
            String multipleChoiceLogFile = pExamInformation.BackupFileName + "--multi.log";
            // The bubble sheet is only built when the school enables multiple choice and the exam
            // has questions.
            if (SessionSettings.SchoolSettings.MChoice && pExamInformation.NumberOfMultiChoiceQuestion > 0)
            {
                pManageMultipleChoice = new ManageMultipleChoice(pExamInformation.NumberOfMultiChoiceQuestion);
                // The array gets one slot more than the question count; the loop fills indexes 0
                // to count − 1 and leaves the last slot null.
                multipleChoiceBubbleSheet = new UserControls.ucMulti[pExamInformation.NumberOfMultiChoiceQuestion + 1];
                int x = 0;
                int mcLeft = 0;
                int mcTop = 0;
                createMultipleChoiceLog(multipleChoiceLogFile);
                while (x < pExamInformation.NumberOfMultiChoiceQuestion)
                {
                    // Bubbles are numbered from 1 and all write to the same answer log.
                    multipleChoiceBubbleSheet[x] = new UserControls.ucMulti(x + 1, multipleChoiceLogFile, Models.SessionSettings.DPISettings, false);
                    multipleChoiceBubbleSheet[x].Parent = MultipleChoicePanel;
                    multipleChoiceBubbleSheet[x].Location = new Point(mcLeft, mcTop);
                    multipleChoiceBubbleSheet[x].MultipleChanged += new System.EventHandler(multipleChoiceChange);
                    MultipleChoicePanel.Controls.Add(multipleChoiceBubbleSheet[x]);
                    x++;
                    // Rows are 0.26 × (DPISettings + 4) apart, 26 pixels at 96.
                    mcTop += (int)(new decimal(.26) * (SessionSettings.DPISettings + 4));
                }
                // Without essays no tab is added, since multipleChoiceOnly shows the panel
                // directly.
                if (pExamInformation.NumberOfEssayQuestion > 0)
                {
                    AddTab("Multiple Choice");
                }
                // MultiChoiceTab is always the index of the last tab, which is the multiple-choice
                // tab when one was added.
                pExamInformation.MultiChoiceTab = SectionTabStrip.TabCount - 1;
                multipleChoiceInitialized = true;
            }
        }
        private void createMultipleChoiceLog(String multipleChoiceLogFile)
        {
            // The log is opened for appending, so a recovered session adds its header below the
            // earlier entries.
            using (StreamWriter streamWriterBackup = new StreamWriter(multipleChoiceLogFile, true))
            {
                if (pExamInformation.IsExamRecovery)
                {
                    // Each entry is a comma-separated line whose first field is a numeric code: 10
                    // for the header line and 99 for a timestamp line.
                    streamWriterBackup.WriteLine(Convert.ToString(10) + ",0,Multiple Choice Log File - Recovery,");
                    // "hh" is the 12-hour clock, so 13:05:00 is written as 01:05:00.
                    streamWriterBackup.WriteLine(Convert.ToString(99) + ",," + DateTime.Now.ToString("hh:mm:ss", CultureInfo.InvariantCulture) + ",");
                }
                else
                {
                    streamWriterBackup.WriteLine(Convert.ToString(10) + ",0,Multiple Choice Log File,");
                    streamWriterBackup.WriteLine(Convert.ToString(99) + ",," + DateTime.Now.ToString("hh:mm:ss", CultureInfo.InvariantCulture) + ",");
                }
            }
        }

        private void writeTimeStampMultipleChoice(bool leaving, bool opening)
        {
            string stringLOGFILE;
            // Flags: "C" when leaving the section, "O" when opening it, empty for the five-minute
            // stamp; opening wins if both are true.
            if (leaving)
            {
                stringLOGFILE = "C";
            }
            else
            {
                stringLOGFILE = "";
            }
            if (opening)
            {
                stringLOGFILE = "O";
            }
            using (StreamWriter sw = new StreamWriter(pExamInformation.BackupFileName + "--multi.log", true))
            {
                sw.WriteLine(Convert.ToString(99) + ",," + DateTime.Now.ToString("hh:mm:ss", CultureInfo.InvariantCulture) + "," + stringLOGFILE);
            }
        }

        private void multipleChoiceChange(object sender, EventArgs e)
        {
            // Registers the changed bubble with the manager, then copies the selected number and
            // the answered, skipped and marked counts into the Info pane.
            pManageMultipleChoice.AddChange = (UserControls.ucMulti)sender;
            pucDockingPage.lblSelectedQuestion.Text = ((UserControls.ucMulti)sender).QuestionNumber.ToString();
            pucDockingPage.lblQuestionsAnswered.Text = pManageMultipleChoice.GetAnsweredQuestions;
            pucDockingPage.lblQuestionsSkipped.Text = pManageMultipleChoice.GetUnansweredQuestions;
            pucDockingPage.lblQuestionsMarked.Text = pManageMultipleChoice.GetMarkedForReviewQuestions;
        }

        private void multipleChoiceLoadedChange(object sender, EventArgs e)
        {
            // Same as multipleChoiceChange but for question-list controls.
            pManageMultipleChoice.AddLoadedChange = (UserControls.ucMultiChoice)sender;
            pucDockingPage.lblSelectedQuestion.Text = ((UserControls.ucMultiChoice)sender).QuestionNumber.ToString();
            pucDockingPage.lblQuestionsAnswered.Text = pManageMultipleChoice.GetAnsweredQuestions;
            pucDockingPage.lblQuestionsSkipped.Text = pManageMultipleChoice.GetUnansweredQuestions;
            pucDockingPage.lblQuestionsMarked.Text = pManageMultipleChoice.GetMarkedForReviewQuestions;
        }
        private void backupMultipleChoice(bool isFinal)
        {
            String eventName = "Backup Multiple Choice";
            try
            {
                // The text has the same layout that loadRecoveredExamInformation parses: a header
                // line, then "N. answer" per question.
                string multipleChoiceOnlyText = "--> Multiple Choice Answers " + DateTime.Now.ToString() + Environment.NewLine;
                if (pExamInformation.MultipleChoiceQuestions != null && pExamInformation.MultipleChoiceQuestions.Count > 0)
                {
                    foreach (var multiChoiceQuestion in pExamInformation.MultipleChoiceQuestions.OrderBy(x => x.Id).ToList())
                    {
                        // Lines are numbered by Id in Id order, while the answer is looked up by
                        // matching QuestionNumber to the question's Number.
                        multipleChoiceOnlyText = multipleChoiceOnlyText + multiChoiceQuestion.Id.ToString() + ". " + multipleChoiceQuestions.Find(x => x.QuestionNumber == multiChoiceQuestion.Number).SelectedValue + Environment.NewLine;
                    }
                }
                else
                {
                    for (int i = 0; i < pExamInformation.NumberOfMultiChoiceQuestion; i++)
                    {
                        multipleChoiceOnlyText = multipleChoiceOnlyText + (i + 1).ToString() + ". " + multipleChoiceBubbleSheet[i].SelectedValue + Environment.NewLine;
                    }
                }
                //encrypt and backup like other the essay questions
                if (SessionSettings.SchoolSettings.EncryptBackups)
                {
                    // The key is characters 8 to 10 of the file name plus the school key, exactly
                    // as loadRecoveredExamInformation derives it for decryption.
                    string multiKey = System.IO.Path.GetFileName(pExamInformation.BackupFileName + "--multi.exm");
                    multiKey = multiKey.Substring(8, 3);
                    Encryption encrypt = new Encryption(multiKey + SessionSettings.SchoolSettings.DecryptKey);
                    encrypt.EncryptTextToFile(multipleChoiceOnlyText, pExamInformation.BackupFileName + "--multi.exm");
                }
                else //write unencPrytion to file
                {
                    pFilesPaths.WriteFile(pExamInformation.BackupFileName + "--multi.exm", multipleChoiceOnlyText);
                }

                //Copy out the --multi backup file and the -multi.log, since not essay files
                //	if not final backups are deleted after compile
                if (isFinal)
                {
                    // For the final save both the answer file and the log are encrypted into the
                    // exam folder under dated names and the originals deleted.
                    encryptFinalmultiBackUp(pExamInformation.BackupFileName + "--multi.exm");
                    encryptFinalmultiLog(pExamInformation.BackupFileName + "--multi.log");
                }
            }
            catch (Exception ex)
            {
                // Backup failures are logged and not rethrown, so a failed answer backup never
                // interrupts the exam.
                ErrorLog.RecordError(CLASS_NAME, eventName, ex.Message, false);
            }

        }

        //Essay Boxes and Pdf Viewers
        private void AddExamBox()
        {
            // The viewer panel is added to ExamFrame hidden; BuildExamForm makes it visible after
            // all tabs exist.
            ExamViewPDF = new UserControls.ucResizablePanel();
            ExamViewPDF.ResizeControl += new EventHandler(ResizeExamViewPDF);
            ExamFrame.Controls.Add(ExamViewPDF);
            ExamViewPDF.Visible = false;
        }

        private void BuildFilExamBox()
        {
            //Populate the Exam Viewer
            examFileView = new UserControls.ucExamView();
            // The file is opened from the Exams folder under the application path with the trimmed
            // passcode and the user id.
            examFileView.LoadPdfDocument(pFilesPaths.EBBAppPath + "Exams\\\\" + pExamInformation.ExamFile, pExamInformation.Passcode.Trim(), pExamInformation.UserId);
            examFileView.Parent = ExamViewPDF;
            examFileView.SetBounds(0, 0, ExamViewPDF.Width - 5, ExamViewPDF.Height);
            ExamViewPDF.Controls.Add(examFileView);
            examViewerInitialized = true;
            // Split width starts at half of the width left after 200 pixels; with Width 980 that
            // is 390.
            splitViewWidth = ExamViewPDF.Width = (Width - 200) / 2;
        }

        private void BuildEssayBoxes(int QuestionNumber)
        {
            // Each box is told its zero-based index, the exam information and the section word
            // used in its headings.
            essayBox[QuestionNumber] = new ucEssayBox(QuestionNumber, pExamInformation, GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection));
            essayBox[QuestionNumber].SetDPISetting = Models.SessionSettings.DPISettings;
            // Box events feed the Info pane and status strip; the find event shows the Find pane.
            essayBox[QuestionNumber].UpdateTextChangeQuestionInformation_Event += new ucEssayBox.EssayBoxTextChange(essayBox_UpdateTextChangeQuestionInformation);
            essayBox[QuestionNumber].UpdateSelectedQuestionInformation_Event += new ucEssayBox.EssayBoxSelectionChange(essayBox_UpdateSelectedQuestionInformation);
            essayBox[QuestionNumber].UpdateCursorMoveQuestionInformation_Event += new ucEssayBox.EssayBoxCursorMove(essayBox_UpdateCursorMoveQuestionInformation);
            essayBox[QuestionNumber].FireFindFunction_Event += new ucEssayBox.FireFindFunction(essayBox_FireFindFunction);
            essayBox[QuestionNumber].EnableFind = true;
            // All boxes share ExamBoxPanel at the same position; the tab handler shows one and
            // hides the others.
            essayBox[QuestionNumber].Parent = ExamBoxPanel;
            essayBox[QuestionNumber].Size = ExamBoxPanel.Size;
            essayBox[QuestionNumber].Location = new Point(0, 0);
            essayBox[QuestionNumber].SetZoomFactor = EssayBoxZoomSize;
            ExamBoxPanel.Controls.Add(essayBox[QuestionNumber]);
        }

        private void AddEssayBox()
        {
            // The essay count is raised first, so the tab name, array sizes and new index below
            // all use the new count.
            pExamInformation.NumberOfEssayQuestion = pExamInformation.NumberOfEssayQuestion + 1;
            //Add the TAb
            if (SessionSettings.SchoolSettings.MChoice && pExamInformation.NumberOfMultiChoiceQuestion > 0)
            {
                // When a multiple-choice tab exists it is last; it is renamed to the new section
                // and a new multiple-choice tab is appended. Example: [Q1, Q2, MC] becomes [Q1,
                // Q2, Q3, MC] with MultiChoiceTab 3.
                SectionTabStrip.TabPages[SectionTabStrip.TabCount - 1].Text = GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " " + pExamInformation.NumberOfEssayQuestion.ToString();
                AddTab("Multiple Choice");
                pExamInformation.MultiChoiceTab = SectionTabStrip.TabCount - 1;
            }
            else
            {
                AddTab(GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " " + pExamInformation.NumberOfEssayQuestion.ToString());
            }
            // Array.Resize keeps existing entries, so only the new last slot is filled.
            Array.Resize(ref pQuestions, pExamInformation.NumberOfEssayQuestion);
            InitalizeQuestion(pExamInformation.NumberOfEssayQuestion - 1);
            Array.Resize(ref essayBox, (pExamInformation.NumberOfEssayQuestion));
            BuildEssayBoxes(pExamInformation.NumberOfEssayQuestion - 1);
            // The manager's count grows to match the arrays.
            pQuestionManager.AddQuestion();
        }

        private void essayBox_FireFindFunction()
        {
            // Pane 4 is the Find pane created in BuildDockPanes.
            DockingPaneManager.ShowPane(4);
        }

        private void essayBox_UpdateCursorMoveQuestionInformation()
        {
            int pageCurrent, pageTotal;
            // GetPageNumbers fills the total first, then the current page, which is displayed as
            // "current of total".
            essayBox[pQuestionManager.CurrentQuestion - 1].GetPageNumbers(out pageTotal, out pageCurrent);
            pucDockingPage.lblShowPages.Text = Convert.ToString(pageCurrent) + " of " + Convert.ToString(pageTotal);
            pucDockingPage.lblShowLineNumber.Text = Convert.ToString(essayBox[pQuestionManager.CurrentQuestion - 1].CurrentLineNumber)
                + " of " + Convert.ToString(essayBox[pQuestionManager.CurrentQuestion - 1].TotalLineNumber);
            pucDockingPage.lblCursorColumn.Text = Convert.ToString(essayBox[pQuestionManager.CurrentQuestion - 1].CurrentColumn);
        }

        private void essayBox_UpdateSelectedQuestionInformation()
        {
            //Prevent calling for Multiple Choice
            if (pucDockingPage != null)
            {
                // CurrentQuestion is 0 while the viewer or multiple choice is selected, so
                // selection counts are only read for an essay.
                if (pQuestionManager.CurrentQuestion != 0)
                    if (pucDockingPage.lblShowSelectedWords.Visible)
                    {
                        pucDockingPage.lblShowSelectedWords.Text = Convert.ToString(essayBox[pQuestionManager.CurrentQuestion - 1].SelectedWordCount);
                    }                    
            }
        }

        private void essayBox_UpdateTextChangeQuestionInformation()
        {
            // Counts go to the Info pane first; the status strip text below is copied from those
            // labels, so this order must hold.
            pucDockingPage.lblShowWords.Text = Convert.ToString(essayBox[pQuestionManager.CurrentQuestion - 1].WordCount);
            if (essayBox[pQuestionManager.CurrentQuestion - 1].WordCountWarning == true)
            {
                // Counts turn red on a warning and go back to the window text color only when they
                // are currently red.
                pucDockingPage.lblShowWords.ForeColor = Color.Red;
            }
            else
            {
                if (pucDockingPage.lblShowWords.ForeColor == Color.Red)
                {
                    pucDockingPage.lblShowWords.ForeColor = SystemColors.WindowText;
                }
            }

            pucDockingPage.lblShowCharacterCount.Text = Convert.ToString(essayBox[pQuestionManager.CurrentQuestion - 1].CharacterCount);
            if (essayBox[pQuestionManager.CurrentQuestion - 1].CharaterCountWarning == true)
            {
                pucDockingPage.lblShowCharacterCount.ForeColor = Color.Red;
            }
            else
            {
                if (pucDockingPage.lblShowCharacterCount.ForeColor == Color.Red)
                {
                    pucDockingPage.lblShowCharacterCount.ForeColor = SystemColors.WindowText;
                }
            }

            StatusStrip.Items["Page"].Text = "Page " + pucDockingPage.lblShowPages.Text;
            StatusStrip.Items["Word"].Text = "Word Count " + pucDockingPage.lblShowWords.Text;
            if (essayBox[pQuestionManager.CurrentQuestion - 1].WordCountWarning == true)
            {
                StatusStrip.Items["Word"].ForeColor = Color.Red;
            }
            else
            {
                if (StatusStrip.Items["Word"].ForeColor == Color.Red)
                {
                    StatusStrip.Items["Word"].ForeColor = SystemColors.WindowText;
                }
            }
            StatusStrip.Items["Character"].Text = "Character Count " + pucDockingPage.lblShowCharacterCount.Text;
            if (essayBox[pQuestionManager.CurrentQuestion - 1].CharaterCountWarning == true)
            {
                StatusStrip.Items["Character"].ForeColor = Color.Red;
            }
            else
            {
                if (StatusStrip.Items["Character"].ForeColor == Color.Red)
                {
                    StatusStrip.Items["Character"].ForeColor = SystemColors.WindowText;
                }
            }
        }

        private void fiveMinuteTimeTracker()
        {
            // Writes the periodic stamp into whichever log belongs to the active section.
            if (isMultiChoiceSelected)
            {
                writeTimeStampMultipleChoice(false, false);
            }
            else
            {
                essayBox[pQuestionManager.CurrentQuestion - 1].WriteTimeStamp(false, false);
            }
        }
        private void backupEssayQuestions(bool isTabSwitch)
        {
            String eventName = "Backup Essay Question";

            try
            {
                if(isMultiChoiceSelected == false)
                {
                    // The backup time is updated before the backup runs, so a failing backup still
                    // postpones the next attempt.
                    pExamTimer.LastBacupTime = DateTime.Now;
                    SessionSettings.ExamSettings.LastBackup = pExamTimer.LastBacupTime;
                    if (SessionSettings.SchoolSettings.EncryptBackups)
                    {
                        // Only the current essay is backed up; the other boxes were saved when
                        // their tabs were left.
                        essayBox[pQuestionManager.CurrentQuestion - 1].runBackup(isTabSwitch, pExamTimer.LastBacupTime, true, SessionSettings.SchoolSettings.DecryptKey);
                    }
                    else
                    {
                        essayBox[pQuestionManager.CurrentQuestion - 1].runBackup(isTabSwitch, pExamTimer.LastBacupTime);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed backup never stops the timer or
                // a tab change.
                ErrorLog.RecordError(CLASS_NAME, eventName, ex.Message, false);
            }
        }

        private void increaseExamBoxSize()
        {
            // Zoom steps by 1 between 10 and 20 and applies only to the box on screen.
            if (isMultiChoiceSelected)
                return;
            //Prevents User from Making Too Large
            if (EssayBoxZoomSize < 20)
            {
                EssayBoxZoomSize++;
                essayBox[pQuestionManager.CurrentQuestion - 1].SetZoomFactor = EssayBoxZoomSize;
            }
        }

        private void decreaseExamBoxSize()
        {
            if (isMultiChoiceSelected)
                return;
            //Prevents User from Making Too Small
            if (EssayBoxZoomSize > 10)
            {
                EssayBoxZoomSize--;
                essayBox[pQuestionManager.CurrentQuestion - 1].SetZoomFactor = EssayBoxZoomSize;
            }
        }

        //EXITING BEFORE SAVING
        private void btnShutDown_Click(object sender, EventArgs e)
        {
            shutdownEBB();
        }

        public void shutdownEBB()
        {
            // The clipboard is cleared on every exit path through this method.
            Clipboard.Clear();

            //Check Light Blue and Yellow Controls
            if (this.BackColor == Color.Blue || this.BackColor == Color.Yellow || SessionSettings.SchoolSettings.SchoolName.Trim() == "University of Renteno Law School" || SessionSettings.SchoolSettings.SchoolName.Trim() == "University of Fenbedex Law Center")
            {
                // Blue and Yellow are the backgrounds set after failed uploads; for those, and for
                // the two hardcoded school names, the manual upload web page is opened before
                // hiding.
                openManualUpload();
            }

            // The control only flags its state and hides; it does not close anything itself.
            isExiting = true;
            isDuringExam = false;
            Visible = false;
        }

        private void btnExamReturn_Click(object sender, EventArgs e)
        {
            if (isMultiChoiceSelected)
            {
                // gReenterExam is set while the exam is restored and cleared again at the end when
                // multiple choice is active.
                GlobalApplicationSettings.gReenterExam = true;
            }
            //Revive Exam
            StartTimers();
            // Returns the command bar update interval to 100, undoing the 300000 set when the exam
            // was hidden.
            CommandBars.Options.UpdatePeriod = 100;
            ExamFrame.Visible = true;
            lblMulitNotice.Visible = false;
            lblDisplaySave.Visible = false;
            timTimeTaken.Enabled = true;
            btnExamReturn.Visible = false;
            btnCompleteExam.Visible = false;
            SectionTabStrip.Visible = true;
            StatusStrip.Visible = true;
            btnSaveTakeHome.Visible = false;
            if (isMultiChoiceSelected)
            {
                GlobalApplicationSettings.gReenterExam = false;
            }

            if (isMultiChoiceSelected && resetAnswerOne == false)
            {
                //reset previous answer 1 if there was no answer selected before exam termintaion
                multipleChoiceBubbleSheet[0].setAnswerAToNothing();
            }

        }

        private void btnCompleteExam_Click(object sender, EventArgs e)
        {
            // startCompleteExam must run first: it records the end time that CreateHeader prints
            // in the final exam.
            startCompleteExam();
            CompleteExam();
        }

        private void drawCircle(Color circleColor)
        {
            // Draws directly on the panel, so the circle is not redrawn on paint; usbTimer_Tick
            // redraws it every second.
            SolidBrush myBrush = new SolidBrush(circleColor);
            Graphics formGraphics = usbPanel.CreateGraphics();
            formGraphics.FillEllipse(myBrush, new Rectangle(usbPanel.Width / 2 - 100, usbPanel.Height / 2 - 100, 200, 200));
            myBrush.Dispose();
            formGraphics.Dispose();
        }

        private void USBSave()
        {
            // The USB prompt covers the whole control with Skip and Next side by side near the
            // bottom, a red circle and usbTimer polling for a drive.
            usbPanel.Top = 0;
            usbPanel.Left = 0;
            usbPanel.Width = this.Width;
            usbPanel.Height = this.Height;

            usbLabel.Top = 20;
            usbLabel.Left = this.Width / 2 - usbLabel.Width / 2;

            usbSkipButton.Top = this.Height - usbSkipButton.Height * 2;
            usbNextButton.Top = usbSkipButton.Top;
            usbSkipButton.Left = this.Width / 2 + 40;
            usbNextButton.Left = usbSkipButton.Left + usbSkipButton.Width + 40;
            drawCircle(Color.Red);
            usbPanel.Visible = true;
            usbTimer.Enabled = true;
        }

        //Complete Exam
        private void startCompleteExam()
        {
            btnSaveTakeHome.Visible = false;
            // The end time goes into both the exam information and the settings, with time in exam
            // and minutes from the timer.
            pExamInformation.ExamEndTime = DateTime.Now;
            SessionSettings.ExamSettings.EndTime = pExamInformation.ExamEndTime;
            SessionSettings.ExamSettings.TimeInExam = pExamTimer.TimeInsideExam;
            SessionSettings.ExamSettings.MinutesInExam = pExamTimer.GetMinutesInsideExam;
            btnExamReturn.Visible = false;
            btnCompleteExam.Visible = false;
            lblMulitNotice.Visible = false;
            lblDisplaySave.Visible = false;
        }

        private void CompleteExam()
        {
            // The progress bar animates from a timer while the steps below run on the UI thread;
            // Refresh calls push label changes to the screen between steps.
            ProgressBar1.Visible = true;
            startProgressBar();
            lblCurrentEvent.Text = "Encrypting";
            lblCurrentEvent.Visible = true;
            pExamInformation.isExamFinished = true;
            Refresh();
            // CompileFinalExam builds the RTF and encryptFinalExam writes all copies; a failed
            // main write sets blnFailureSaving, tested below.
            encryptFinalExam(CompileFinalExam());

            if (pExamInformation.NumberOfEssayQuestion > 0)
            {
                // The key log is compiled and saved only when there are essays;
                // CompileKeyLog(true) also encrypts each essay's log.
                encryptFinalKeyLog(CompileKeyLog(true));
            }

            if (pExamInformation.NumberOfMultiChoiceQuestion > 0)
            {
                // The final multiple-choice backup also encrypts and deletes its answer file and
                // log.
                backupMultipleChoice(true);
            }

            lblCurrentEvent.Text = "Saving To Network";
            Refresh();
            bool result = false;
            // The school setting picks the upload path: the API service, or saveToNetwork, which
            // shows the retry button itself on failure.
            if (SessionSettings.SchoolSettings.ApiSave)
            {
                var apiService = new ApiRestCalls();
                var examSaveResult = apiService.UploadExamInformation();
                // A failed upload shows btnNetworkRetry, so the screen below turns yellow, not
                // green. The retry itself goes through the HTTP path.
                result = apiService.UploadExam(pExamInformation.finalExamName);
                btnNetworkRetry.Visible = !result;
            }
            else
            {
                saveToNetwork(pExamInformation.finalExamName);
            }
            stopProgressBar();

            //Delete backup log file may have been created if no network connection or browser failure
            if (pFilesPaths.doesFileExist(pExamInformation.BackupFileName + "--UPLOADLOG.exm"))
            {
                // The temporary upload log from periodic uploads is deleted here if it is still
                // present.
                File.Delete(pExamInformation.BackupFileName + "--UPLOADLOG.exm");
            }
            Refresh();
            ProgressBar1.Value = 99;
            // If you could not finish saving to network so you are not able to exit if an error show
            if (btnNetworkRetry.Visible == true && btnNetworkRetry.Enabled == true)
            {
                this.BackColor = Color.Yellow;
                Refresh();
                //High Contrast -Urgent
                if (SystemInformation.HighContrast)
                {
                    // In high contrast the retry and shutdown buttons get window colors so they
                    // stay readable on the yellow background.
                    btnNetworkRetry.BackColor = SystemColors.Window;
                    btnNetworkRetry.ForeColor = SystemColors.WindowText;
                    btnShutdownEBB.BackColor = SystemColors.Window;
                    btnShutdownEBB.ForeColor = SystemColors.WindowText;
                }
            }
            if (btnNetworkRetry.Visible == true && btnNetworkRetry.Enabled == false)
            {
                this.BackColor = Color.Yellow;
                this.Refresh();
            }
            if (btnNetworkRetry.Visible == false)
            {
                this.BackColor = Color.Green;
                lblDisplaySave.Visible = true;
            }
            if (blnFailureSaving == true)
            {
                this.BackColor = Color.Red;
                lblDisplaySave.Text = "There was an error saving the exam.  Immediately contact your IT department.";
                lblDisplaySave.Visible = true;
            }

            //If Not Online
            if (this.BackColor != Color.Green)
            {
                //School specific message
                if (SessionSettings.SchoolSettings.SchoolName == "TelroVio School of Law")
                {
                    this.BackColor = Color.Yellow;
                    lblDisplaySave.Text = "Your exam has been saved to your hard drive, but not to the school network."
                        + Environment.NewLine + "Please click OK and follow your school's procedure for notifying the administrator"
                        + Environment.NewLine + "that your exam was saved to your hard drive but not to the network.";
                    lblManualUpload.Text = "After clicking 'Exit DorreLia' a webpage will open allowing you to manually upload your exam file.";
                }
            }

            //Hardcoded school specific message
            if (SessionSettings.SchoolSettings.SchoolName == "University of Fenbedex Law Center")
            {
                this.BackColor = Color.Green;
                lblDisplaySave.Text = "DorreLia successfully exited.";
                lblManualUpload.Text = "After clicking 'Exit DorreLia' a webpage will open allowing you to manually upload your exam file.";
                btnNetworkRetry.Visible = false;
            }

            //Show shutdown button
            if (btnShutdownEBB.Visible == false)
            {
                btnShutdownEBB.Visible = true;
            }

            // Focus goes to the shutdown button so Enter exits.
            btnShutdownEBB.Focus();
            //This closes EBB link in-case anywhere else is blocked
            if (pExamInformation.ExamType == 1)
            {
                // The close link is only offered for exam type 1.
                closeLink.Visible = true;
            }

            lblCurrentEvent.Text = "Completed!";
        }

        private void noNetworkMessage()
        {
            // The message names the USB drive only when the user chose Next on the USB prompt.
            if (blnSaveToUSB)
            {
                lblDisplaySave.Text = "Your exam has been saved to your computer and the USB drive.";
            }
            else
            {
                lblDisplaySave.Text = "Your exam has been saved to your computer.";
            }
            btnShutdownEBB.Visible = true;
        }

        //Save USB for Take Home - No Encryption
        private void btnSaveTakeHome_Click(object sender, EventArgs e)
        {
            // Take-home save encrypts a snapshot and uploads it without submitting.
            exitTakeHomeSave();
        }

        private void StartTimers()
        {

            // Only the one-second exam timer is controlled here; the progress bar and USB timers
            // are started separately.
            timTimeTaken.Enabled = true;

        }

        private void StopTimers()
        {

            timTimeTaken.Enabled = false;
        }

        private void timTimeTaken_Tick(object sender, EventArgs e)
        {
            String eventName = "Time Taken";
            try
            {
                //Time check Urgent
                if (SessionSettings.ExamSettings.MinutesFromCheckout > 0)
                {
                    // Timer turns orange 5 minutes before the checkout limit and red after it;
                    // example: with 120 minutes allowed it is orange after 115 and red after 120.
                    if (SessionSettings.ExamSettings.MinutesFromCheckout < pExamTimer.GetMinutesInsideExam + 5)
                        pucDockingPage.lblTimer.ForeColor = System.Drawing.Color.Orange;
                    if (SessionSettings.ExamSettings.MinutesFromCheckout < pExamTimer.GetMinutesInsideExam)
                        pucDockingPage.lblTimer.ForeColor = System.Drawing.Color.Red;
                }

                //Update Timer
                pucDockingPage.lblTimer.Text = pExamTimer.TimeInsideExam;
                pucDockingPage.lblTimer2.Text = pucDockingPage.lblTimer.Text;

                // The elapsed time appears in the Info pane twice and in the status strip.
                StatusStrip.Items["Timer"].Text = pExamTimer.TimeInsideExam;

                //Increment Timer if take home - They are the only ones that stop typing and can resume
                if (pExamInformation.ExamType == 3)
                {
                    // Take-home time is counted by ticks, so paused periods between sessions are
                    // not counted.
                    pExamInformation.AddTickToTakeHomeTimer();
                }

                //Update Battery Status
                BatteryStatus();
                NumLockStatus();

                //Insert Status
                InsertStatus();

                // Elapsed time since the last local backup, compared through TimeSpan.Seconds with
                // timeBetweenBackupSaves.
                TimeSpan forBackupTimer = DateTime.Now.Subtract(pExamTimer.LastBacupTime);
                //Message - local saves
                if (Convert.ToInt32(forBackupTimer.Seconds) > timeBetweenBackupSaves)
                {

                    //Save the Exam Locally
                    if (isMultiChoiceSelected)
                    {
                        // The backup follows the active section: multiple-choice answers or the
                        // current essay.
                        backupMultipleChoice(false);
                    }
                    else
                    {
                        //Backup Exams
                        backupEssayQuestions(false);
                    }


                    //Update the Time for Progress On Information Document immediately after backups saved
                    if (pExamInformation.ExamType == 3)
                    {
                        // Take-home time is stored right after the backup so the saved progress
                        // matches it.
                        pExamInformation.SetTimeInExam = pExamInformation.GetTimeInExam;
                    }

                    //Secure
                    if (pExamInformation.ExamType == 1)
                    {
                        // Lockdown checks run with each local backup and only for type 1.
                        secureExam();
                    }
                }

                //Backup Check Time
                TimeSpan forTimeStamp = DateTime.Now.Subtract(pExamTimer.LastTimeStamp);

                // Once the Minutes part passes 5, a timestamp goes into the active log and the
                // baseline moves to now.
                if (Convert.ToInt32(forTimeStamp.Minutes) > 5)
                {
                    //View Time Taken
                    fiveMinuteTimeTracker();

                    //Update Last Backup Time
                    pExamTimer.LastTimeStamp = DateTime.Now;
                    SessionSettings.ExamSettings.LastTimeStamp = DateTime.Now;
                }

                //Check Message not sent to HTTP - only do this if we are online
                if(pNetworkTools.IsHTTPBusy == false)
                {
                    // A new Random is drawn each tick, so the threshold is 5, 6 or 7 minutes; the
                    // upload runs once the Minutes part since the last upload exceeds it.
                    TimeSpan forNetwork = DateTime.Now.Subtract(pExamTimer.LastHTTPSaveTime);
                    Random randomNumber = new Random();
                    int randomTime = randomNumber.Next(timeBetweenNetworkSavesLow, timeBetweenNetworkSavesHigh);
                    if (Convert.ToInt32(forNetwork.Minutes) > randomTime)
                    {
                        //Save to network - If no network does nothing
                        try
                        {
                            // A throw from the upload still moves LastHTTPSaveTime to now, so the
                            // next attempt waits for another interval instead of retrying every
                            // second.
                            uploadBackUpExam();
                        }
                        catch { pExamTimer.LastHTTPSaveTime = DateTime.Now; }
                    }
                }

                //Message - network saves
                TimeSpan forTMSave = DateTime.Now.Subtract(pExamTimer.LastTHSaveTime);

                if (Convert.ToInt32(forTMSave.Minutes) > timeBetweenUSBSaves)
                {
                    //Save All the Other Files
                    try
                    {
                        // thiryMinuteBackSave catches its own errors and leaves LastTHSaveTime
                        // unchanged then; this catch only handles throws that escape it.
                        thiryMinuteBackSave();
                    }
                    catch { pExamTimer.LastTHSaveTime = DateTime.Now; }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError(CLASS_NAME, eventName, ex.Message, false);
            }
        }

        //Secured Exam Housekeeping
        private void secureExam()
        {
            // Lockdown gets the session's kill-process list and whether zoom is allowed.
            pLockDown.SecureDuringExam(SessionSettings.KillProcesses, pExamInformation.AllowZoom);
        }

        //Upload Exam
        private void lblManualUpload_TextChanged(object sender, EventArgs e)
        {
            // Labels auto-size to their text, so each text change re-centers them.
            resizeLabels();
        }

        private void lblMulitNotice_TextChanged(object sender, EventArgs e)
        {
            resizeLabels();
        }

        private void lblDisplaySave_TextChanged(object sender, EventArgs e)
        {
            resizeLabels();
        }

        private void thiryMinuteBackSave()
        {
            String eventName = "TS Backup";
            try
            {
                // Encrypts the non-final compiled exam with the school key to the location TMSave
                // gives for the exam subfolder.
                Encryption encrypt = new Encryption(SessionSettings.SchoolSettings.DecryptKey);
                encrypt.EncryptTextToFile(CompileExam(), TMSave.TMSaveLocation(SessionSettings.SchoolSettings.SaveExamSubFolder));
                // Time is updated only on success, so after a failure the next tick tries again.
                pExamTimer.LastTHSaveTime = DateTime.Now;
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError(CLASS_NAME, eventName, ex.Message, false);
            }
        }

        //Finished EXAM - Compile
        private string CompileExam()
        {
            //Compile Each Essay - Secured Exam
            if (pExamInformation.NumberOfEssayQuestion > 0)
            {
                // The hidden RichTextBox is emptied, then each fragment is appended at the end by
                // moving the caret there and assigning SelectedRtf or SelectedText.
                CompileRichTextBox.Text = "";
                for (int i = 0; i < pExamInformation.NumberOfEssayQuestion; i++)
                {
                    CompileRichTextBox.SelectionStart = CompileRichTextBox.TextLength;
                    // Each essay is framed by a bold heading like "-->Question -1-" before and a
                    // bold "Question 1" after its own RTF.
                    CompileRichTextBox.SelectedRtf = @"{\rtf1\ansi " + @"\b" + @" -->" + GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " " + @"-" + (i + 1).ToString() + "-" + @"\b0 \line" + "}";
                    CompileRichTextBox.SelectionStart = CompileRichTextBox.TextLength;
                    CompileRichTextBox.SelectedRtf = essayBox[i].EssayRichText;
                    CompileRichTextBox.SelectionStart = CompileRichTextBox.TextLength;
                    CompileRichTextBox.SelectedRtf = @"{\rtf1\ansi " + @"\line " + @"\b " + GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " " + (i + 1).ToString() + @"\b0 \line" + "}";
                }
            }

            //Compile Multiple Choice Answers Section
            if (pExamInformation.NumberOfMultiChoiceQuestion > 0)
            {
                CompileRichTextBox.SelectionStart = CompileRichTextBox.TextLength;
                // Answers follow the same rules as backupMultipleChoice: Id order with lookup by
                // Number, or bubble order numbered from 1.
                CompileRichTextBox.SelectedRtf =
                    @"{\rtf1\ansi " + @"\line " + @"\b" + @" --> Multiple Choice Answers " + DateTime.Now.ToString() + @"\b0 \line" + "}";
                if (pExamInformation.MultipleChoiceQuestions != null && pExamInformation.MultipleChoiceQuestions.Count > 0)
                {
                    foreach (var multiChoiceQuestion in pExamInformation.MultipleChoiceQuestions.OrderBy(x => x.Id).ToList())
                    {
                        CompileRichTextBox.SelectionStart = CompileRichTextBox.TextLength;
                        CompileRichTextBox.SelectedText = multiChoiceQuestion.Id.ToString() + ". " + multipleChoiceQuestions.Find(x => x.QuestionNumber == multiChoiceQuestion.Number).SelectedValue + Environment.NewLine;
                    }
                }
                else
                {
                    for (int i = 0; i < pExamInformation.NumberOfMultiChoiceQuestion; i++)
                    {
                        CompileRichTextBox.SelectionStart = CompileRichTextBox.TextLength;
                        CompileRichTextBox.SelectedText = (i + 1).ToString() + ". " + multipleChoiceBubbleSheet[i].SelectedValue + Environment.NewLine;                           
                    }
                }
                CompileRichTextBox.SelectionStart = CompileRichTextBox.TextLength;
                CompileRichTextBox.SelectedRtf = @"{\rtf1\ansi " + @"\line " + @"\b" + @" --->End Multiple Choice" + @"\b0 \line" + "}";
            }

            CompileRichTextBox.SelectionStart = CompileRichTextBox.TextLength;
            // The end marker is plain text appended after all sections.
            CompileRichTextBox.SelectedText = "                              -- THE END --";

            CompileRichTextBox.SelectionStart = 0;
            String fileText = CompileRichTextBox.Rtf;
            return fileText;
        }

        private void FinishExam()
        {
            // Stops the exam timer while the confirmation screen is shown; btnExamReturn_Click
            // starts it again.
            StopTimers();

            if (pExamInformation.IsSpellCheckEnable && pExamInformation.NumberOfEssayQuestion > 0)
            {
                // Status 5 is set on the spell-check pane whenever the exam leaves essay editing.
                pucSpellCheck.SpellCheckStatus = 5;
            }

            if (!isMultiChoiceSelected)
            {
                try
                {
                    // Highlight and selection are removed; failures are ignored because they must
                    // not block finishing.
                    essayBox[pQuestionManager.CurrentQuestion - 1].UnHighlightTheWord();
                    essayBox[pQuestionManager.CurrentQuestion - 1].UnSelectText();
                }
                catch
                {

                }
            }

            // Command bar updates slow to every 5 minutes while the exam is hidden.
            CommandBars.Options.UpdatePeriod = 300000;    // Every 5 min   

            if (SessionSettings.SchoolSettings.MChoice && pExamInformation.NumberOfMultiChoiceQuestion > 0)
            {
                // The warning only appears when the exam has essays and at least one
                // multiple-choice question is unanswered.
                if (pExamInformation.NumberOfEssayQuestion > 0 && !pManageMultipleChoice.AllMultipleChoiceAnswered)
                {
                    lblMulitNotice.Visible = true;
                    lblMulitNotice.Text = "NOTICE: You have NOT answered all of the multiple choice questions.";
                    lblMulitNotice.ForeColor = System.Drawing.Color.Red;
                }
            }
            // Types 3 and 4 get the take-home text describing three buttons: submit, save without
            // submitting, return; others get the two-button exit text.
            if (pExamInformation.ExamType == 3 || pExamInformation.ExamType == 4)
            {
                btnSaveTakeHome.Visible = true;
                lblDisplaySave.Text = "Clicking the '" + btnCompleteExam.Text + "' button submits your take home exam." + Environment.NewLine +
                        "After submitting, you will not be able to change any portion of your typed exam." + Environment.NewLine +
                        "Click the '" + btnCompleteExam.Text + "' button only if you are COMPLETELY finished with this exam.";
                lblDisplaySave.Text = lblDisplaySave.Text + Environment.NewLine + Environment.NewLine +
                    "Clicking the '" + btnSaveTakeHome.Text + "' button saves your exam but does not submit the exam." + Environment.NewLine +
                    "Clicking the '" + btnSaveTakeHome.Text + "' button will allow you to return to the exam later.";
                lblDisplaySave.Text = lblDisplaySave.Text + Environment.NewLine + Environment.NewLine +
                    "Clicking the '" + btnExamReturn.Text + "' button returns to the exam.";
            }
            else
            {
                lblDisplaySave.Text = "By clicking the '" + btnCompleteExam.Text + "' button you are exiting DorreLia." + Environment.NewLine +
                    "You will not be able to change any portion of your typed exam." + Environment.NewLine +
                    "Only exit if you are COMPLETELY done with this exam.";
            }
            StatusStrip.Visible = false;

            //Reset answer A if answer has been started to firearm against answers A to H
            //ie. nothing CAN ONLY BE SAVED IF EveryCheckBox.Click Event is added to this option
            if (pExamInformation.NumberOfMultiChoiceQuestion > 0 && SessionSettings.SchoolSettings.MChoice)
            {
                // resetAnswerOne ends true unless the first bubble has an empty answer; reading it
                // may throw, which leaves it true.
                resetAnswerOne = true;
                try
                {
                    if (multipleChoiceBubbleSheet[0].SelectedValue == "")
                    {
                        resetAnswerOne = false;
                    }
                }
                catch { }
            }
            //Reset Find
            GlobalApplicationSettings.IsFind = false;
            GlobalApplicationSettings.gReenterExam = true;
            ExamFrame.Visible = false;

            //Make last backup on Essay Question - Find when Changing Tab
            if (isMultiChoiceSelected == false)
            {
                // The last essay is backed up with the tab-switch flag before the confirmation
                // screen appears.
                backupEssayQuestions(true);
            }

            // The confirmation text is shown with both buttons while the tabs and exam frame are
            // hidden.
            lblDisplaySave.Visible = true;
            timTimeTaken.Enabled = false;
            btnExamReturn.Visible = true;
            btnCompleteExam.Visible = true;
            SectionTabStrip.Visible = false;
            resizeLabels();
        }

        private void SplitView(bool isSplitView)
        {
            if (isSplitView)
            {
                // Turning split off saves the current viewer width so turning it back on restores
                // that width.
                splitViewWidth = ExamViewPDF.Width;
                IsSplitView = false;
                ExamViewPDF.Visible = false;
                resizeControl();
            }
            else
            {
                // Turning split on restores the saved width and shows the viewer beside the essay
                // panel.
                ExamViewPDF.Width = splitViewWidth;
                IsSplitView = true;
                ExamViewPDF.Visible = true;
                resizeControl();
            }
        }

        private void HideExam()
        {
            // Hides the exam like FinishExam, but shows only the return button and no confirmation
            // text.
            StopTimers();
            if (pExamInformation.IsSpellCheckEnable && pExamInformation.NumberOfEssayQuestion > 0)
            {
                pucSpellCheck.SpellCheckStatus = 5;
            }

            if (!isMultiChoiceSelected)
            {
                try
                {
                    essayBox[pQuestionManager.CurrentQuestion - 1].UnHighlightTheWord();
                    essayBox[pQuestionManager.CurrentQuestion - 1].UnSelectText();
                }
                catch
                {
                }
            }

            CommandBars.Options.UpdatePeriod = 300000;    // Every 5 min                


            // The text is set for a later FinishExam screen, but the label stays hidden here.
            lblMulitNotice.Visible = false;
            lblDisplaySave.Text = "By clicking the '" + btnCompleteExam.Text + "' button you are exiting DorreLia." + Environment.NewLine +
                    "You will not be able to change any portion of your typed exam." + Environment.NewLine +
                    "Only exit if you are COMPLETELY done with this exam.";

            StatusStrip.Visible = false;

            //Reset answer A if answer has been started to firearm against answers A to H
            //ie. nothing CAN ONLY BE SAVED IF EveryCheckBox.Click Event is added to this option
            if (pExamInformation.NumberOfMultiChoiceQuestion > 0 && SessionSettings.SchoolSettings.MChoice)
            {
                resetAnswerOne = true;
                try
                {
                    if (multipleChoiceBubbleSheet[0].SelectedValue == "")
                    {
                        resetAnswerOne = false;
                    }
                }
                catch { }
            }
            //Reset Find
            GlobalApplicationSettings.IsFind = false;
            GlobalApplicationSettings.gReenterExam = true;
            ExamFrame.Visible = false;

            //Make last backup on Essay Question - Find when Changing Tab
            if (isMultiChoiceSelected == false)
            {
                backupEssayQuestions(true);
            }
            lblDisplaySave.Visible = false;
            timTimeTaken.Enabled = false;
            btnExamReturn.Visible = true;
            btnCompleteExam.Visible = false;
            SectionTabStrip.Visible = false;
            resizeLabels();
            // Focus goes to return so Enter brings the exam back.
            btnExamReturn.Focus();
        }

        #region Compile & Completed Exam

        private string CompileFinalExam()
        {
            //Save each Essay - encryptFinalExam in Compile Exam()

            long totalCharacterCount = 0;
            int totalWordCount = 0;
            int totalLines = 0;

            if (pExamInformation.NumberOfEssayQuestion > 0)
            {
                CompileRichTextBox.Text = "";
                //Otherwise Only Those Stored

                for (int i = 0; i < pExamInformation.NumberOfEssayQuestion; i++)
                {
                    // Counts are read before appending so each footer reports the box's own
                    // numbers.
                    int essayWords = essayBox[i].WordCount;
                    long essayCharacter = essayBox[i].CharacterCount;
                    int essayLines = essayBox[i].TotalLineNumber;

                    CompileRichTextBox.SelectionStart = CompileRichTextBox.TextLength;
                    CompileRichTextBox.SelectedRtf = @"{\rtf1\ansi " + @"\b" + @" -->" + GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " " + @"-" + (i + 1).ToString() + @"-" + @"\b0 \line" + "}";
                    CompileRichTextBox.SelectionStart = CompileRichTextBox.TextLength;
                    CompileRichTextBox.SelectedRtf = essayBox[i].EssayRichText;
                    CompileRichTextBox.SelectionStart = CompileRichTextBox.TextLength;
                    // Example for question 1: a bold block with "Word Count = …", "Character Count
                    // = …", "Line Count = …" and "-->End of Question 1".
                    CompileRichTextBox.SelectedRtf = @"{\rtf1\ansi " + @"\line " + @"\b " + GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " " + (i + 1).ToString() + " Word Count = " + essayWords.ToString() +
                                                  @"\line " + " Character Count = " + essayCharacter.ToString() + @"\line " + " Line Count = " + essayLines.ToString() + @"\line" + "-->End of " + GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " " + (i + 1).ToString() + @"\b0 \line" + "}";

                    //Add Statistics - Line/Words/Char
                    totalCharacterCount = totalCharacterCount + essayCharacter;
                    totalWordCount = totalWordCount + essayWords;
                    totalLines = totalLines + essayLines;

                    //Delete local unencrpyted files, we can just cd the encrpyted one if needed
                    if (!SessionSettings.SchoolSettings.EncryptBackups)
                    {
                        // Unencrypted backups are deleted once the text is in the compiled exam;
                        // encrypted backups stay.
                        File.Delete(essayBox[i].GetBackupFileName);
                    }
                }
            }

            //Compile Multiple Choice Answers Section
            if (pExamInformation.NumberOfMultiChoiceQuestion > 0 && SessionSettings.SchoolSettings.MChoice)
            {
                CompileRichTextBox.SelectionStart = CompileRichTextBox.TextLength;
                CompileRichTextBox.SelectedRtf =
                    @"{\rtf1\ansi " + @"\line " + @"\b" + @" --> Multiple Choice Answers " + DateTime.Now.ToString() + @"\b0 \line" + "}";
                // The condition tests the settings' question list and the loop reads the exam
                // information's; LoadControl and SetExamSettingsFile make them the same list.
                if (SessionSettings.ExamSettings.MultipleChoiceQuestions != null && SessionSettings.ExamSettings.MultipleChoiceQuestions.Count > 0)
                {
                    foreach (var multiChoiceQuestion in pExamInformation.MultipleChoiceQuestions.OrderBy(x => x.Id).ToList())
                    {
                        CompileRichTextBox.SelectionStart = CompileRichTextBox.TextLength;
                        CompileRichTextBox.SelectedText = multiChoiceQuestion.Id.ToString() + ". " + multipleChoiceQuestions.Find(x => x.QuestionNumber == multiChoiceQuestion.Number).SelectedValue + Environment.NewLine;
                    }
                }
                else
                {
                    for (int i = 0; i < pExamInformation.NumberOfMultiChoiceQuestion; i++)
                    {
                        CompileRichTextBox.SelectionStart = CompileRichTextBox.TextLength;
                        CompileRichTextBox.SelectedText = (i + 1).ToString() + ". " + multipleChoiceBubbleSheet[i].SelectedValue + Environment.NewLine;
                    }
                }
                CompileRichTextBox.SelectionStart = CompileRichTextBox.TextLength;
                CompileRichTextBox.SelectedRtf = @"{\rtf1\ansi " + @"\line " + @"\b" + @" --->End Multiple Choice" + @"\b0 \line" + "}";
            }


            //Add Footer - Contains Each of the Stats                
            CompileRichTextBox.SelectionStart = CompileRichTextBox.TextLength;
            // Example footer: "Total Word Count = 850", "Total Character Count = 4700", "Total
            // Line Count = 60".
            CompileRichTextBox.SelectedText = "                              -- THE END --" + Environment.NewLine +
                Environment.NewLine + "Total Word Count = " + totalWordCount.ToString() + Environment.NewLine +
                "Total Character Count  = " + totalCharacterCount.ToString() + Environment.NewLine +
                "Total Line Count = " + totalLines.ToString() + Environment.NewLine;

            //Add Header - Contains Each of the Stats

            CompileRichTextBox.SelectionStart = 0;
            // Inserting at position 0 puts the header before all sections once the totals are
            // known.
            CompileRichTextBox.SelectedText = CreateHeader(totalWordCount, totalCharacterCount, totalLines);

            // The selection font is set to regular after the insert.
            CompileRichTextBox.SelectionFont = new Font(CompileRichTextBox.SelectionFont, FontStyle.Regular);

            string fileText = CompileRichTextBox.Rtf;
            return fileText;
        }

        private string CreateHeader(int TOTALWORDS, long TOTALCHARACTERS, int TOTALLINES)
        {
            // The header is plain text: four blank lines, a centered title, the exam type and the
            // course line with faculty.
            string examInformationHeader = Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine
                + "                              " + "EXAM INFORMATION" + Environment.NewLine +
                "                         " + GlobalApplicationSettings.GetExamTypeName(pExamInformation.ExamType) + Environment.NewLine +
                pExamInformation.CourseName + ", Class # " + pExamInformation.CourseID + ", with " + pExamInformation.FacultyName + Environment.NewLine;
            // && binds tighter than ||: the name is shown when the name field is visible, or when
            // the trimmed name is longer than 3 characters and is not "ERROR".
            if (SessionSettings.SchoolSettings.NameFieldVisible || pExamInformation.StudentName.Trim().Length > 3 && pExamInformation.StudentName != "ERROR")
            {
                examInformationHeader = examInformationHeader + SessionSettings.SchoolSettings.StudentNameLabel + ":   " + pExamInformation.StudentName + Environment.NewLine;
            }
            // The exam-ID label is shown with the " (include the 'E')" hint removed.
            examInformationHeader = examInformationHeader + SessionSettings.SchoolSettings.StudentExamIDLabel.Replace(" (include the 'E')", "") + ":   " + pExamInformation.StudentID + Environment.NewLine +
                "Start:   " + pExamInformation.ExamStartTime.ToString() + Environment.NewLine +
                "End:   " + pExamInformation.ExamEndTime.ToString() + Environment.NewLine;

            //Time Computed differently for take Home
            if (pExamInformation.ExamType == 3)
            {
                // Take-home time comes from the tick-counted typing time instead of end minus
                // start.
                examInformationHeader = examInformationHeader +
                "Time Typing:   " + pExamInformation.GetTimeInExam + Environment.NewLine;
            }
            else
            {
                TimeSpan locationEnd = pExamInformation.ExamEndTime.Subtract(pExamInformation.ExamStartTime);
                // Example: start 09:00:00 and end 11:30:15 give "02:30:15".
                examInformationHeader = examInformationHeader + "Time Typing:   " + locationEnd.Hours.ToString("00") + ":" + locationEnd.Minutes.ToString("00") + ":" + locationEnd.Seconds.ToString("00") + Environment.NewLine;
            }

            examInformationHeader = examInformationHeader + "Number of Essay " + GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + "s:   " + pExamInformation.NumberOfEssayQuestion.ToString() + Environment.NewLine +
            "Total Words:   " + TOTALWORDS.ToString() + Environment.NewLine +
            "Total Characters:   " + TOTALCHARACTERS.ToString() + Environment.NewLine +
            "Total Line Count:   " + TOTALLINES.ToString() + Environment.NewLine +
            "Number of Multiple Choice:   " + pExamInformation.NumberOfMultiChoiceQuestion.ToString() + Environment.NewLine +
            "DorreLia Version:   " + SessionSettings.AppSettings.PCEBBVersion + Environment.NewLine +
            "OS Version:   " + GlobalApplicationSettings.GetOSVersion() + Environment.NewLine +
            SessionSettings.SchoolSettings.SchoolName + Environment.NewLine;
            //Add Recovery information if needed
            if (File.Exists(pFilesPaths.EBBAppPath + "Exams\\" + pExamInformation.GetEBBExamID + "\\" + "recoveryLog.txt"))
            {
                System.IO.StreamReader sr = new System.IO.StreamReader(pFilesPaths.EBBAppPath + "Exams\\" + pExamInformation.GetEBBExamID + "\\" + "recoveryLog.txt");
                string textInFile = sr.ReadToEnd();
                sr.Close();
                examInformationHeader = examInformationHeader + textInFile + Environment.NewLine;
            }
            // The page break marker and START OF EXAM separate the header from the answers.
            examInformationHeader = examInformationHeader + "________<PAGE_BREAK>________" + "                               START OF EXAM" + Environment.NewLine;
            return examInformationHeader;
        }

        private void encryptFinalExam(string finalExam)
        {
            String eventName = "Encrypting Final Exam";

            //Create name
            String FinalExamName;
            if (pExamInformation.ExamType == 3)
            {
                // Names follow "<StudentID>--<CourseID>--MMM-dd-HH-mm-ss.enc"; take-home adds
                // "TH-FINAL" before ".enc".
                FinalExamName = pExamInformation.StudentID + "--" + pExamInformation.CourseID + "--" + DateTime.Now.ToString("MMM-dd-HH-mm-ss") + "TH-" + "FINAL" + ".enc";
            }
            else
            {
                FinalExamName = pExamInformation.StudentID + "--" + pExamInformation.CourseID + "--" + DateTime.Now.ToString("MMM-dd-HH-mm-ss") + ".enc";
            }

            SessionSettings.ExamSettings.FinalExamName = FinalExamName;
            // finalExamName is the full path in the exam folder; CompleteExam and
            // btnNetworkRetry_Click upload this file.
            pExamInformation.finalExamName = pFilesPaths.EBBAppPath + "Exams\\" + pExamInformation.GetEBBExamID + "\\" + FinalExamName;
            Encryption encrypt = new Encryption(SessionSettings.SchoolSettings.DecryptKey);
            try
            {
                // The first write in the exam folder is the one whose failure sets
                // blnFailureSaving; any throw up to secondaryEncrypt lands in the same catch.
                encrypt.EncryptTextToFile(finalExam, pExamInformation.finalExamName);

                //Check to see if Directory is writable
                if (IsDirectoryWritable(pFilesPaths.GetMyExamsSemesterFolder(DorreLia.Models.SessionSettings.SchoolSettings.SaveExamFolder, DorreLia.Models.SessionSettings.SchoolSettings.SaveExamSubFolder)))
                {
                    // A second copy goes to the semester folder when it can be created and
                    // written.
                    encrypt.EncryptTextToFile(finalExam, pFilesPaths.GetMyExamsSemesterFolder(DorreLia.Models.SessionSettings.SchoolSettings.SaveExamFolder, DorreLia.Models.SessionSettings.SchoolSettings.SaveExamSubFolder) + FinalExamName);
                }

                //Removable drive
                if (pExamInformation.RemovableDriveLetter != "")
                {
                    saveToRemovableMedia(finalExam, FinalExamName);
                }

                //USB Check Save
                if (TMSave.IsUSBDifferentThanExternal == true && TMSave.USBDriveLetter.Length > 0)
                {
                    try
                    {
                        pFilesPaths.CreateFolder(System.IO.Path.GetDirectoryName(TMSave.USBDriveLetter + "\\" + FinalExamName));
                        encrypt.EncryptTextToFile(finalExam, TMSave.USBDriveLetter + "\\" + FinalExamName);

                        //Extra check to ensure exams are saved
                        if (SessionSettings.SchoolSettings.SchoolName.Contains("Renteno"))
                        {
                            if (TMSave.DriveLetter.Length > 2)
                            {
                                encrypt.EncryptTextToFile(finalExam, TMSave.DriveLetter + "\\" + FinalExamName);
                            }
                            encrypt.EncryptTextToFile(finalExam, TMSave.USBDriveLetter + "\\" + FinalExamName);
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.RecordError(CLASS_NAME, eventName, ex.Message, false);
                    }
                }

                //USB Drive
                if (blnSaveToUSB == true && String.IsNullOrEmpty(USBDriveLetter) == false)
                {
                    // Written only when the user chose Next on the USB prompt and a drive letter
                    // was found.
                    encrypt.EncryptTextToFile(finalExam, USBDriveLetter + "\\" + FinalExamName);
                }
                secondaryEncrypt(finalExam);
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError(CLASS_NAME, eventName, ex.Message, false);

                //If they can't save the exam file - they are doomed someone would have to manually decrypt this exam - backup file but better than nothing
                using (System.IO.StreamWriter sw = System.IO.File.AppendText(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\" + "SaveExamERROR.exm"))
                {
                    sw.WriteLine(DateTime.Now.ToString() + "--" + GlobalApplicationSettings.gExamIdentifier + Environment.NewLine + Environment.NewLine + finalExam);
                }

                blnFailureSaving = true;
            }
        }

        private bool IsDirectoryWritable(string dirPath, bool throwIfFails = false)
        {
            try
            {
                // The folder is created if missing, then a temporary random file is created with
                // DeleteOnClose, which removes it when disposed.
                if(!Directory.Exists(dirPath))
                    Directory.CreateDirectory(dirPath);

                using (var fs = File.Create(Path.Combine(dirPath, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose))
                { }
                return true;
            }
            catch
            {
                // Returns false on any failure unless throwIfFails asks for the exception.
                if (throwIfFails)
                    throw;
                else return false;
            }
        }

        private void saveToRemovableMedia(string finalExam, string FinalExamName)
        {

            Encryption encrypt = new Encryption(SessionSettings.SchoolSettings.DecryptKey);
            String eventName = "Save To Removable Media";

            try
            {
                // The removable drive letter is joined directly with the file name.
                pFilesPaths.CreateFolder(System.IO.Path.GetDirectoryName(pExamInformation.RemovableDriveLetter + FinalExamName));
                encrypt.EncryptTextToFile(finalExam, pExamInformation.RemovableDriveLetter + FinalExamName);
            }
            catch (Exception ex)
            {
                // Errors are logged with a "11" prefix and not rethrown.
                ErrorLog.RecordError(CLASS_NAME, eventName, "11" + ex.Message, false);
            }
        }

        //Key Log
        private string CompileKeyLog(bool isFinal)
        {
            string compiledText = "";

            if (pExamInformation.NumberOfEssayQuestion > 0)
            {
                for (int i = 0; i < pExamInformation.NumberOfEssayQuestion; i++)
                {
                    // Each essay's log gets a header line "<n> ><--Question-->< <n>"; logs are
                    // read through the box with the school's encryption setting and key.
                    compiledText = compiledText + (i + 1).ToString() + " ><--" + GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + "-->< " + (i + 1).ToString() + Environment.NewLine + essayBox[i].GetLogFile(SessionSettings.SchoolSettings.EncryptBackups, SessionSettings.SchoolSettings.DecryptKey);
                    if (isFinal)
                    {
                        // The final pass also encrypts each log to a .enc file and deletes the
                        // .exm log.
                        encryptEachKeyLogFile(essayBox[i].GetLogFile(SessionSettings.SchoolSettings.EncryptBackups, SessionSettings.SchoolSettings.DecryptKey), i);
                    }
                }

                //Multiple Choice Key Log
                if (pExamInformation.NumberOfMultiChoiceQuestion > 0 && SessionSettings.SchoolSettings.MChoice)
                {
                    // The multiple-choice log is only appended inside the essay branch, so exams
                    // without essays return an empty string.
                    compiledText = compiledText + "Multiple Choice" + " ><--" + "Questions" + "-->< " + "Multiple Choice" + Environment.NewLine + getMultipleChoiceLog();
                }
            }
            return compiledText;
        }

        private string getMultipleChoiceLog()
        {
            string text = "";
            try
            {
                using (StreamReader reader = new StreamReader(pExamInformation.BackupFileName + "--multi.log"))
                {
                    // Any read failure returns an empty string, so the key log still compiles.
                    text = reader.ReadToEnd();
                }
            }
            catch { }
            return text;
        }

        private void encryptFinalKeyLog(string FinalKeyLog)
        {
            //Add Description
            String FinalKeyLogfileName = pExamInformation.StudentID + "--" + pExamInformation.CourseID + "--" + DateTime.Now.ToString("MMM-dd-HH-mm-ss") + "LOGBACKUP.enc";
            // Key logs are named "<StudentID>--<CourseID>--<time>LOGBACKUP.enc".
            Encryption encrypt = new Encryption(SessionSettings.SchoolSettings.DecryptKey);
            encrypt.EncryptTextToFile(FinalKeyLog, pFilesPaths.EBBAppPath + "Exams\\" + pExamInformation.GetEBBExamID + "\\" + FinalKeyLogfileName);
        }
        private void encryptFinalmultiBackUp(string FinalKeyLog)
        {
            //Add Description
            String FinalK_EssayMultiLogfileName = pExamInformation.StudentID + "--" + pExamInformation.CourseID + "--" + DateTime.Now.ToString("MMM-dd-HH-mm-ss") + "_MultiBackup" + ".enc";
            Encryption encrypt = new Encryption(SessionSettings.SchoolSettings.DecryptKey);
            // The plain file is read, encrypted into the exam folder and then deleted.
            encrypt.EncryptTextToFile(File.ReadAllText(FinalKeyLog), pFilesPaths.EBBAppPath + "Exams\\" + pExamInformation.GetEBBExamID + "\\" + FinalK_EssayMultiLogfileName);
            File.Delete(FinalKeyLog);
        }

        private void encryptFinalmultiLog(string FinalKeyLog)
        {
            //Add Description
            String FinalK_EssayMultiLogfileName = pExamInformation.StudentID + "--" + pExamInformation.CourseID + "--" + DateTime.Now.ToString("MMM-dd-HH-mm-ss") + "_MultiBackupLOG" + ".enc";
            Encryption encrypt = new Encryption(SessionSettings.SchoolSettings.DecryptKey);
            encrypt.EncryptTextToFile(File.ReadAllText(FinalKeyLog), pFilesPaths.EBBAppPath + "Exams\\" + pExamInformation.GetEBBExamID + "\\" + FinalK_EssayMultiLogfileName);
            File.Delete(FinalKeyLog);
        }

        //secondaryEncrypt
        private void secondaryEncrypt(string finalExam)
        {
            Random randomNumber = new Random();
            // Random.Next's upper bound is exclusive, so names run from A100000.enc to
            // A99999998.enc.
            int finalName = randomNumber.Next(100000, 99999999);
            Encryption encrypt = new Encryption(SessionSettings.SchoolSettings.DecryptKey);
            // Encrypts the compiled exam a second time through SecondaryEncryption with fixed
            // arguments and writes the result as plain text.
            string EExam = encrypt.SecondaryEncryption(finalExam, "YOUR_PASSPHRASE_", "YOUR_SALT", "SHA1", 2, "YOUR_INIT_VECTOR", 256);
            pFilesPaths.WriteFile(pFilesPaths.EBBAppPath + "Exams\\" + pExamInformation.GetEBBExamID + "\\A" + finalName.ToString() + ".enc", EExam);
        }

        //Encrypt Each Log
        private void encryptEachKeyLogFile(string logFileText, int ExamBoxID)
        {
            //Add Description
            Encryption encrypt = new Encryption(SessionSettings.SchoolSettings.DecryptKey);
            // The encrypted copy gets the log name with .exm replaced by .enc; the original log is
            // then deleted.
            encrypt.EncryptTextToFile(logFileText, essayBox[ExamBoxID].GetBackupLogFileName.Replace(".exm", ".enc"));
            File.Delete(essayBox[ExamBoxID].GetBackupLogFileName);
        }

        //Progress Bar
        private void startProgressBar()
        {
            // Ticks once a second; each tick advances the bar by 1.
            progressBarTimer.Interval = 1000;
            progressBarTimer.Enabled = true;
        }

        private void stopProgressBar()
        {
            progressBarTimer.Enabled = false;
        }

        private void saveToNetwork(string fileToUpload)
        {
            bool uploadResult = false;
            try
            {
                //Check Online Status
                if (pNetworkTools.IsHTTPBusy == false)
                {
                    //Check to see if is email and then set variable
                    string anonID = "";
                    if (String.IsNullOrEmpty(pExamInformation.StudentName) == false)
                    {
                        // The student name is sent as an id only when it parses as an email
                        // address.
                        if (IsValidEmail(pExamInformation.StudentName))
                        {
                            anonID = pExamInformation.StudentName;
                        }
                    }

                    string ip = "8.8.8.8";

                    // Any exception from the upload still runs the finally block below and then
                    // leaves this method.
                    uploadResult = pNetworkTools.UploadExam(fileToUpload, SessionSettings.SchoolSettings.HTTPServer,
                        SessionSettings.SchoolSettings.HTTPUploadURL, SessionSettings.SchoolSettings.Username, SessionSettings.SchoolSettings.Password, true, anonID, ip);
                }

            }
            finally //This block run even if there is an HTTP exception
            {
                // Failure shows the manual-upload text and retry button; success shows the
                // confirmation. The shutdown button is shown in both cases.
                if (uploadResult == false)
                {
                    lblManualUpload.ForeColor = System.Drawing.SystemColors.WindowText;
                    lblManualUpload.Text = "DorreLia was unable to automatically upload your exam." + Environment.NewLine +
                                         "You can retry by clicking the '" + btnNetworkRetry.Text + "' button" + Environment.NewLine + "OR" + Environment.NewLine +
                                         "DorreLia will open your default web browser" + Environment.NewLine + "to a webpage you can manually upload your exam when you exit.";
                    lblManualUpload.Visible = true;
                    btnNetworkRetry.Visible = true;
                    lblDisplaySave.Visible = false;
                    Refresh();
                }
                else
                {
                    lblManualUpload.Visible = false;
                    lblDisplaySave.Text = "Your exam was uploaded and saved successfully.";
                    if (SessionSettings.SchoolSettings.SchoolName.Contains("Renteno"))
                    {
                        // For school names containing the fixed word the success text also
                        // mentions the upload web page.
                        lblDisplaySave.Text = "Your exam has been saved." + "Please click 'OK'" + Environment.NewLine + Environment.NewLine + "After clicking 'OK' a webpage will open allowing you to manually upload your exam file.";
                    }
                    lblDisplaySave.Visible = true;
                    Refresh();
                }
                btnShutdownEBB.Visible = true;

            }
        }

        public void openManualUpload()
        {
            // After one failed launch this method never tries again.
            if (browserError == true)
                return;
            Process myprocess = new Process();
            try
            {
                closeLink.Visible = false;
                btnNetworkRetry.Visible = false;
                // The shutdown button is disabled and relabeled while the browser starts.
                btnShutdownEBB.Enabled = false;
                btnShutdownEBB.Text = "Please Wait";
                // The school's manual upload site is launched through the shell.
                myprocess = Process.Start(SessionSettings.SchoolSettings.ManualUploadSite);
                myprocess.StartInfo.Verb = "runas";
                if (myprocess.HasExited == false)
                    myprocess.WaitForInputIdle();
                // Waits for the browser to go idle and up to 2 seconds for it to exit.
                myprocess.WaitForExit(2000);

            }
            catch (Exception ex)
            {
                //Attemp to end process
                try
                {
                    // On any failure the process is killed if it can be, and browserError is
                    // latched.
                    myprocess.Kill();
                }
                catch { }
                //If an Exception is thrown, it is because the process has already been shut down by the WaitForInputIdle method.            
                browserError = true;
                ErrorLog.RecordError("Launch Browswer", "Manual Upload 2", ex.Message, false);
            }
        }

        //Network Retry Button
        private void btnNetworkRetry_Click(object sender, EventArgs e)
        {
            //Try to Upload Again

            btnNetworkRetry.Enabled = false;
            // Both buttons stay disabled during the retry; the finally block re-enables shutdown
            // in every case.
            btnShutdownEBB.Enabled = false;
            bool uploadResult = false;
            try
            {
                //Check Online Status
                if (pNetworkTools.IsHTTPBusy == false)
                {
                    //Check to see if is email and then set variable
                    string anonID = "";
                    if (String.IsNullOrEmpty(pExamInformation.StudentName) == false)
                    {
                        if (IsValidEmail(pExamInformation.StudentName))
                        {
                            anonID = pExamInformation.StudentName;
                        }
                    }

                    uploadResult = pNetworkTools.UploadExam(pExamInformation.finalExamName, SessionSettings.SchoolSettings.HTTPServer,
                        SessionSettings.SchoolSettings.HTTPUploadURL, SessionSettings.SchoolSettings.Username, SessionSettings.SchoolSettings.Password, true, anonID, "8.8.8.8");
                }

            }
            finally //This block run even if there is an HTTP exception
            {
                //If failed, change "no" button to "yes"
                if (uploadResult == false)
                {

                    lblManualUpload.ForeColor = System.Drawing.SystemColors.WindowText;
                    lblManualUpload.Text = "DorreLia tried again, but was still unable to automatically upload your exam." + Environment.NewLine +
                            "You can retry by clicking the '" + btnNetworkRetry.Text + "' button" + Environment.NewLine + "OR" + Environment.NewLine +
                            "DorreLia will open your default web browser" + Environment.NewLine + "to a webpage where you can manually upload your exam when you exit.";
                    // On failure retry stays available, except for school names containing the
                    // fixed word, where it is disabled and the background turns blue, which makes
                    // shutdownEBB open the upload page.
                    btnNetworkRetry.Enabled = true;
                    lblManualUpload.Visible = true;
                    lblDisplaySave.Visible = false;
                    if (SessionSettings.SchoolSettings.SchoolName.Contains("TalriVex"))
                    {
                        btnNetworkRetry.Enabled = false;
                        this.BackColor = Color.Blue;
                    }
                    Refresh();
                }
                else
                {
                    //If successful, text change of any remaining warnings (Red/Yellow)
                    this.BackColor = System.Drawing.Color.Green;
                    btnNetworkRetry.Visible = false;
                    lblManualUpload.Visible = false;
                    lblDisplaySave.Text = "Your exam was uploaded and saved successfully.";
                    if (SessionSettings.SchoolSettings.SchoolName.Contains("Renteno"))
                    {
                        lblDisplaySave.Text = "Your exam has been saved to your disk and to the school network." + Environment.NewLine + "Please click 'Exit DorreLia'" + Environment.NewLine + Environment.NewLine + "After clicking 'Exit DorreLia' a webpage will open allowing you to manually upload your exam file.";
                    }
                    lblDisplaySave.Visible = true;
                    Refresh();
                }
                btnShutdownEBB.Enabled = true;
            }
        }

        private void progressBarTimer_Tick(object sender, EventArgs e)
        {
            // The bar cycles between 1 and 99: 99 becomes 1 and then 2 on the same tick.
            if (ProgressBar1.Value > 98) ProgressBar1.Value = 1;
            ProgressBar1.Value = ProgressBar1.Value + 1;
            Refresh();
        }

        //Save For Later
        private void exitTakeHomeSave()
        {
            btnExamReturn.Visible = false;
            btnCompleteExam.Visible = false;
            btnSaveTakeHome.Visible = false;
            ProgressBar1.Visible = true;
            startProgressBar();
            lblMulitNotice.Visible = false;
            lblDisplaySave.Visible = false;
            lblCurrentEvent.Text = "Encrypting";
            lblCurrentEvent.Visible = true;
            Refresh();
            // The snapshot is encrypted before the upload, so a local copy exists even if the
            // upload fails.
            string filetoUpload = encryptTakeHome();
            lblCurrentEvent.Text = "Saving To Network";
            // The success text is set now and shown by finishSave; on failure
            // UnableToSaveToNetwork replaces it.
            lblDisplaySave.Text = "Your exam was saved successfully.  It has not been submitted as a finished exam.  You can return to the exam at anytime.";
            if (UploadTakeHomeFiles(filetoUpload) == false)
            {
                UnableToSaveToNetwork();
            }
            else
            {
                finishSave();
            }
        }

        private void finishSave()
        {
            try
            {
                // Stops the bar at 99; any exception here is ignored so the buttons below still
                // appear.
                stopProgressBar();
                ProgressBar1.Value = 99;
                lblCurrentEvent.Text = "DorreLia can now be exited.";
            }
            catch { }
            lblDisplaySave.Visible = true;
            btnShutdownEBB.Enabled = true;
            btnShutdownEBB.Visible = true;
        }

        //Backup Exam - May change to not use 3 DES Encryption
        private void btnSaveExternal_Click(object sender, EventArgs e)
        {
            // The default name matches encryptTakeHome's "<backup name>TH-<count>.enc" without its
            // folder.
            saveTakeHomeExam.Filter = "Encrypted Exam|*.enc";
            saveTakeHomeExam.Title = "Save encryped backup exam";
            saveTakeHomeExam.FileName = Path.GetFileName(pExamInformation.BackupFileName + "TH-" + pExamInformation.TakeHomeSaveCount.ToString() + ".enc");
            saveTakeHomeExam.ShowDialog();
        }

        private void saveTakeHomeExam_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                // The external copy uses the same "TH" plus school key as the local snapshot, so
                // RecoverTakeHomExam can read either.
                Encryption encrypt = new Encryption("TH" + SessionSettings.SchoolSettings.DecryptKey);
                encrypt.EncryptTextToFile(compileTakeHomeExam(), saveTakeHomeExam.FileName);
                btnSaveExternal.Enabled = false;
                lblDisplaySave.Text = "Your exam was successfully backed up.  You can return to the exam at anytime." + Environment.NewLine + "The backup is only needed if your IT department needs to recover your exam.";
            }
            catch
            {
                lblDisplaySave.Text = "There was an error saving to the drive you selected.  You can try again or exit." + Environment.NewLine + "There is a copy backed up on your computer.";
            }
            // finishSave runs after success or failure so exit is always offered.
            finishSave();
        }

        private void UnableToSaveToNetwork()
        {
            // The external-save option only appears when the take-home upload failed.
            lblDisplaySave.Text = "Your exam was saved successfully on your computer.  It was NOT backup up on the network." + Environment.NewLine +
                "If you would like to save a backup of the exam to an external device please insert it now." + Environment.NewLine +
                "Then click 'Save To External Device'.";
            lblDisplaySave.Visible = true;
            btnSaveExternal.Visible = true;
            btnShutdownEBB.Enabled = true;
            btnShutdownEBB.Visible = true;
            ProgressBar1.Visible = false;
            lblCurrentEvent.Visible = false;
        }

        private bool UploadTakeHomeFiles(string examfileToUpload)
        {
            // The email check mirrors saveToNetwork; here no extra address is passed and
            // exceptions are not caught.
            string anonID = "";
            if (String.IsNullOrEmpty(pExamInformation.StudentName) == false)
            {
                if (IsValidEmail(pExamInformation.StudentName))
                {
                    anonID = pExamInformation.StudentName;
                }
            }

            //Upload Take Home
            return pNetworkTools.UploadExam(examfileToUpload, SessionSettings.SchoolSettings.HTTPServer,
                        SessionSettings.SchoolSettings.HTTPUploadURL, SessionSettings.SchoolSettings.Username, SessionSettings.SchoolSettings.Password, true, anonID, "");
        }

        public bool IsValidEmail(string emailaddress)
        {
            try
            {
                // MailAddress throws FormatException for a malformed address; every caller checks
                // for null or empty first.
                System.Net.Mail.MailAddress m = new System.Net.Mail.MailAddress(emailaddress);

                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private string encryptTakeHome()
        {
            // The take-home snapshot file is named by TakeHomeSaveCount, set to 1 in LoadControl.
            int JPG1 = pExamInformation.TakeHomeSaveCount;
            Encryption encrypt = new Encryption("TH" + SessionSettings.SchoolSettings.DecryptKey);
            string thfile = pExamInformation.BackupFileName + "TH-" + JPG1.ToString() + ".enc";
            encrypt.EncryptTextToFile(compileTakeHomeExam(), thfile);
            return thfile;
        }

        private string compileTakeHomeExam()
        {
            string takeHomeText = "";
            if (pExamInformation.NumberOfEssayQuestion > 0)
            {
                for (int i = 0; i < pExamInformation.NumberOfEssayQuestion; i++)
                {
                    // The first branch assigns instead of appending; since takeHomeText is still
                    // empty, both give the same text.
                    if (i == 0)
                    {
                        //One Time
                        takeHomeText = "-->" + GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " -" + (i + 1).ToString() + "-" + Environment.NewLine +
                        essayBox[i].EssayRichText + Environment.NewLine;
                    }
                    else
                    {
                        takeHomeText = takeHomeText + "-->" + GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " -" + (i + 1).ToString() + "-" + Environment.NewLine +
                        essayBox[i].EssayRichText + Environment.NewLine;
                    }
                    // Each essay is framed by "-->Question -n-" and "-->End of Question n";
                    // loadExam extracts the RTF between these markers.
                    takeHomeText = takeHomeText + "-->End of " + GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " " + (i + 1).ToString() + Environment.NewLine;

                    //Delete local unencrpyted files, we can just cd the encrpyted one if needed
                    if (!SessionSettings.SchoolSettings.EncryptBackups)
                    {
                        File.Delete(essayBox[i].GetBackupFileName);
                    }
                }
            }

            if (pExamInformation.NumberOfMultiChoiceQuestion > 0)
            {
                // Same answer format as backupMultipleChoice, closed by "--->End Multiple Choice"
                // for loadExam.
                string multipleText = "--> Multiple Choice Answers " + DateTime.Now.ToString() + Environment.NewLine;
                if (pExamInformation.MultipleChoiceQuestions != null && pExamInformation.MultipleChoiceQuestions.Count > 0)
                {
                    foreach (var multiChoiceQuestion in pExamInformation.MultipleChoiceQuestions.OrderBy(x => x.Id).ToList())
                    {
                        multipleText = multipleText + multiChoiceQuestion.Id.ToString() + ". " + multipleChoiceQuestions.Find(x => x.QuestionNumber == multiChoiceQuestion.Number).SelectedValue + Environment.NewLine;
                    }
                }
                else
                {
                    for (int i = 0; i < pExamInformation.NumberOfMultiChoiceQuestion; i++)
                    {
                        multipleText = multipleText + (i + 1).ToString() + ". " + multipleChoiceBubbleSheet[i].SelectedValue + Environment.NewLine;
                    }
                }
                takeHomeText = takeHomeText + multipleText + "--->End Multiple Choice" + Environment.NewLine;
            }

            // The exported registry settings are appended between marker lines.
            takeHomeText = takeHomeText + Environment.NewLine + "---EXAM SETTINGS---" + getExamSettingsData() + "---EXAM SETTINGS END---";

            return takeHomeText;
        }

        private string getExamSettingsData()
        {
            String eventName = "Saving Take Home Exam Settings";

            try
            {
                // Current typing time is stored first so the export contains it.
                pExamInformation.SetTimeInExam = pExamInformation.GetTimeInExam;
                // The exam's registry key is exported to a temporary file, read back and deleted.
                pRegistry.ExportKey("HKEY_CURRENT_USER\\Software\\Veltador Data\\Exams\\" + pExamInformation.GetEBBExamID + "\\", System.IO.Path.GetTempPath() + "\\" + pExamInformation.GetEBBExamID + "_000000.txt");
                string examSetting = pFilesPaths.ReadFile(System.IO.Path.GetTempPath() + "\\" + pExamInformation.GetEBBExamID + "_000000.txt");
                File.Delete(System.IO.Path.GetTempPath() + "\\" + pExamInformation.GetEBBExamID + "_000000.txt");
                return examSetting;
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError(CLASS_NAME, eventName, ex.Message, false);
                // Failures return this fixed text in place of the settings.
                return "UNABLE TO RETRIEVE EXAM SETTINGS";
            }
        }

        private void RecoverTakeHomExam()
        {
            //Decypt backup text for exam
            Decryption Decrypt = new Decryption("TH" + SessionSettings.SchoolSettings.DecryptKey);
            // Reads TH-(count - 1), the snapshot from the previous session.
            string backupTakeHome = Decrypt.DecryptTextFromFile(pExamInformation.BackupFileName + "TH-" + (pExamInformation.TakeHomeSaveCount - 1).ToString() + ".enc");

            //Get Timer
            loadTimeInExam(pExamInformation.GetEBBExamID);

            //Remaining Text
            if (!string.IsNullOrEmpty(backupTakeHome))
            {
                loadExam(backupTakeHome);
            }
        }

        private void loadExam(string examText)
        {
            // Texts of 10 characters or fewer are ignored.
            if (examText.Length > 10)
            {
                //Load Essays
                if (pExamInformation.NumberOfEssayQuestion > 0)
                {
                    for (int i = 0; i < pExamInformation.NumberOfEssayQuestion; i++)
                    {
                        // GetSubStrings returns an empty string when a marker is missing, which
                        // empties that essay.
                        string WorkingSubStr = GetSubStrings(examText, "-->" + GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " -" + (i + 1).ToString() + "-", "-->End of " + GlobalApplicationSettings.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " " + (i + 1).ToString());
                        int loc = WorkingSubStr.IndexOf("{\\rtf1", 0);
                        // Anything before "{\rtf1" is dropped; if it is at index 0 or absent the
                        // text is used as is.
                        if (loc > 0)
                        {
                            WorkingSubStr = WorkingSubStr.Substring(loc);
                        }
                        essayBox[i].EssayRichText = WorkingSubStr;
                    }
                }

                //Load Multiple Choice
                if (pExamInformation.NumberOfMultiChoiceQuestion > 0)
                {
                    string multipleChoice = GetSubStrings(examText, "--> Multiple Choice Answers ", "--->End Multiple Choice");
                    int multiStringlocationBeforeQN = 0;

                    for (int i = 0; i < pExamInformation.NumberOfMultiChoiceQuestion; i++)
                    {
                        string multiChoiceAnswer = "";
                        //parse string
                        if (!String.IsNullOrEmpty(multipleChoice) && multipleChoice != "")
                        {
                            // Same parsing as loadRecoveredExamInformation, but the offset uses i
                            // instead of i + 1.
                            multiStringlocationBeforeQN = multipleChoice.IndexOf((i + 1).ToString() + ".", multiStringlocationBeforeQN + 1);
                            switch (i)
                            {
                                //add one for each circle locaion for double digit numbers since the actual option letter/number option , -> [i+1 . r] has an additional character
                                case 9:
                                    multiStringlocationBeforeQN++;
                                    break;
                                case 99:
                                    multiStringlocationBeforeQN++;
                                    break;
                                case 999:
                                    multiStringlocationBeforeQN++;
                                    break;
                            }
                            //end of i
                            multiChoiceAnswer = multipleChoice.Substring(multiStringlocationBeforeQN + (i.ToString()).Length + 1, 2);
                        }
                        // When the multiple-choice section is missing, every answer is set to an
                        // empty string. The answers go where loadRecoveredExamInformation puts them.
                        if (pExamInformation.MultipleChoiceQuestions == null || pExamInformation.MultipleChoiceQuestions.Count == 0)
                            multipleChoiceBubbleSheet[i].setValue = multiChoiceAnswer.Trim();
                        else
                            multipleChoiceQuestions.Find(x => x.Id == i + 1).setValue = multiChoiceAnswer.Trim();
                    }
                }
            }
        }

        private void loadTimeInExam(string examID)
        {
            // Reads "TAKETT" for this exam from the user hive opened in LoadControl.
            string loadTimeString = new WindowsRegistry(examID).ReadRegistry(userHive, "\\Software\\Veltador Data\\Exams\\" + examID, "TAKETT", true);
            char[] delimiter = { ':' };
            string[] t = loadTimeString.Split(delimiter);
            var seq = t.Select((s) => s); // no `ToList` necessary
            // Exactly three colon-separated parts are required, e.g. "1:20:5" calls
            // SetTakeHomeSettings(1, 20, 5); otherwise the timer resets.
            if (t[0] != "UNABLE TO DECRYPT" && seq.Count() == 3)
            {
                pExamInformation.SetTakeHomeSettings(Convert.ToInt32(t[0]), Convert.ToInt32(t[1]), Convert.ToInt32(t[2]));
            }
            else
            {
                pExamInformation.SetTakeHomeSettings();
            }
        }

        /// <summary>
        /// Returns the text between the first start marker and the first end marker after it, or
        /// an empty string when either is missing.
        /// </summary>
        private string GetSubStrings(string input, string start, string end)
        {
            // The start marker is the first occurrence, and the end marker is searched for after
            // it, so "-->End of Question 1" does not match the end of question 10.
            int s = input.IndexOf(start);
            if (s != -1)
            {
                int e = input.IndexOf(end, s + start.Length);
                if (e != -1)
                {
                    // Example: input "-->Q -1-abc-->End of Q 1" with start "-->Q -1-" (8
                    // characters) finds the end at 11 and returns "abc".
                    s += start.Length;
                    int length = e - s;
                    return input.Substring(s, length);
                }
            }
            return "";
        }

        //OPENING OR CLOSING TABS
        private void SectionTabStrip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Leaving the old section is handled first, then entering the new one; tab index maps
            // to question number minus 1, or directly when tab 0 is the exam file.
            TabControl tabControlObject = (TabControl)sender;
            String eventName = "Question Changed";
            try
            {
                //Find Char Count
                GlobalApplicationSettings.IsFind = false;

                //Prevent Multiple Essay Boxes from being Visible
                for (int i = 0; i < pQuestionManager.NumberOfQuestions; i++)
                {
                    // All essay boxes are hidden so only the new one is shown.
                    if (essayBox[i].Visible == true)
                    {
                        essayBox[i].Visible = false;
                    }
                }

                if (isMultiChoiceSelected)
                {
                    // Leaving multiple choice backs up its answers and logs a "C" stamp.
                    backupMultipleChoice(false);
                    writeTimeStampMultipleChoice(true, false);
                    isMultiChoiceSelected = false;
                    MultipleChoicePanel.Visible = false;
                }
                else if (isFileViewSelected)
                {
                    ExamViewPDF.Visible = false;
                }
                else
                {
                    if (pucSpellCheck != null)
                    {
                        if (pExamInformation.IsSpellCheckEnable && pExamInformation.NumberOfEssayQuestion > 0)
                        {
                            pucSpellCheck.SpellCheckStatus = 5;
                        }
                    }
                    // Leaving an essay removes highlight, logs a leaving stamp, backs it up and
                    // marks its question inactive.
                    essayBox[pQuestionManager.CurrentQuestion - 1].UnHighlightTheWord();
                    essayBox[pQuestionManager.CurrentQuestion - 1].WriteTimeStamp(true,false);
                    backupEssayQuestions(true);
                    pQuestions[pQuestionManager.CurrentQuestion - 1].IsQuestionActive = false;
                }

                // The multiple-choice tab is recognised by MultiChoiceTab and requires questions
                // and the school setting.
                if (SectionTabStrip.SelectedIndex == pExamInformation.MultiChoiceTab && pExamInformation.NumberOfMultiChoiceQuestion > 0 && pExamInformation.NumberOfMultiChoiceQuestion > 0 && SessionSettings.SchoolSettings.MChoice)
                {
                    isMultiChoiceSelected = true;
                    isFileViewSelected = false;
                    EnableCommandBars(false, true);
                    ShowSpellCheckPane(false);
                    MultipleChoicePanel.Visible = true;
                    DockingPaneManager.ShowPane(1);
                    pucDockingPage.EssayStatus.Visible = false;
                    pucDockingPage.MultiStatus.Visible = true;
                    // CurrentQuestion 0 marks no essay active.
                    pQuestionManager.CurrentQuestion = 0;
                    writeTimeStampMultipleChoice(false, true);
                }
                else if (tabControlObject.SelectedIndex == 0 && examViewerInitialized)
                {
                    // Tab 0 is the viewer only when an exam file was built.
                    isFileViewSelected = true;
                    isMultiChoiceSelected = false;
                    EnableCommandBars(false, false);
                    ShowSpellCheckPane(false);
                    ExamViewPDF.Visible = true;
                    ExamViewPDF.BackColor = Color.Black;
                    ExamViewPDF.BringToFront();
                    DockingPaneManager.ShowPane(1);
                    pucDockingPage.EssayStatus.Visible = false;
                    pucDockingPage.MultiStatus.Visible = false;
                    pQuestionManager.CurrentQuestion = 0;
                    // Selecting the viewer tab turns split view off.
                    IsSplitView = false;
                }
                else
                {
                    ExamBoxPanel.Visible = true;
                    isFileViewSelected = false;
                    if (pucDockingPage != null)
                    {
                        pucDockingPage.MultiStatus.Visible = false;
                        pucDockingPage.EssayStatus.Visible = true;
                        DockingPaneManager.ShowPane(1);
                    }

                    //Set to something
                    int statusQuestionNumber = 1;
                    // Example: without an exam file tab 2 is question 3; with one, tab 2 is
                    // question 2.
                    if (examViewerInitialized) statusQuestionNumber = 0;
                    pQuestionManager.CurrentQuestion = tabControlObject.SelectedIndex + statusQuestionNumber;
                    EnableCommandBars(true, true);
                    ShowSpellCheckPane(true);
                    pQuestions[pQuestionManager.CurrentQuestion - 1].IsQuestionActive = true;
                    if (essayBox.Count() > 0 && essayBox[0].Visible == true)
                    {
                        essayBox[0].Visible = false;
                    }
                    essayBox[pQuestionManager.CurrentQuestion - 1].Visible = true;
                    essayBox[pQuestionManager.CurrentQuestion - 1].SetZoomFactor = EssayBoxZoomSize;
                    essayBox[pQuestionManager.CurrentQuestion - 1].Focus();
                    // Logs an opening stamp for the essay shown.
                    essayBox[pQuestionManager.CurrentQuestion - 1].WriteTimeStamp(false, true);
                }

                if (!MultipleChoicePanel.Visible && !isFileViewSelected)
                {
                    // Info pane and status strip are refreshed only for essays.
                    essayBox_UpdateTextChangeQuestionInformation();
                    essayBox_UpdateCursorMoveQuestionInformation();
                    essayBox_UpdateSelectedQuestionInformation();
                }
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError(CLASS_NAME, eventName, ex.Message, false);
            }
            // Layout is redone even if the switch failed.
            resizeControl();

        }

        //Window Functions
        private void BatteryStatus()
        {
            String eventName = "Battery Status";

            try
            {
                PowerStatus aPowerStatus = SystemInformation.PowerStatus;
                string pPower = "Not Charging";

                if (aPowerStatus.PowerLineStatus == PowerLineStatus.Online)
                {
                    pPower = "Charging";
                }

                // BatteryLifePercent is a 0-to-1 fraction; 0.87 shows as 87%.
                StatusStrip.Items["Battery"].Text = "Battery: " + (aPowerStatus.BatteryLifePercent * 100).ToString() + "% -- " + pPower;

                // Below 15 percent the battery text turns red.
                if ((aPowerStatus.BatteryLifePercent * 100) < 15)
                {
                    StatusStrip.Items["Battery"].ForeColor = Color.Red;
                }
                else
                {
                    StatusStrip.Items["Battery"].ForeColor = SystemColors.WindowText;
                }
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError(CLASS_NAME, eventName, ex.Message, false);
            }
        }

        private void NumLockStatus()
        {
            StatusStrip.Items["NumLock"].Text = "NUM";

            // Num Lock state is read from the console keyboard state; gray means off.
            if (System.Console.NumberLock == true)
            {
                StatusStrip.Items["NumLock"].ForeColor = SystemColors.WindowText;
            }
            else
            {
                StatusStrip.Items["NumLock"].ForeColor = System.Drawing.Color.Gray;
            }

        }

        private void InsertStatus()
        {
            StatusStrip.Items["Insert"].Text = "INS";

            // Insert state is read from the WPF keyboard toggle state.
            if (System.Windows.Input.Keyboard.IsKeyToggled(System.Windows.Input.Key.Insert))
            {
                StatusStrip.Items["Insert"].ForeColor = SystemColors.WindowText;
            }
            else
            {
                StatusStrip.Items["Insert"].ForeColor = System.Drawing.Color.Gray;
            }

        }

        //Network True/False
        //Display Backup Log File as Log File
        private void uploadBackUpExam()
        {

            // Writes the non-final key log without encrypting each log, then uploads it.
            pFilesPaths.WriteFile(pExamInformation.BackupFileName + "--UPLOADLOG.exm", CompileKeyLog(false));

            string ip = "8.8.8.8";
            pNetworkTools.UploadBackupFile(pExamInformation.BackupFileName + "--UPLOADLOG.exm", SessionSettings.SchoolSettings.HTTPServer,
                    SessionSettings.SchoolSettings.HTTPUploadURL, SessionSettings.SchoolSettings.Username, SessionSettings.SchoolSettings.Password, true, ip);

            // LastHTTPSaveTime is updated only after the upload returns.
            pExamTimer.LastHTTPSaveTime = DateTime.Now;
            //If we arn't overwriting files delete after upload
            if (pFilesPaths.doesFileExist(pExamInformation.BackupFileName + "--UPLOADLOG.exm"))
            {
                // The file is deleted after upload; if it remains, CompleteExam deletes it.
                File.Delete(pExamInformation.BackupFileName + "--UPLOADLOG.exm");
            }
        }

        private void ucExam_KeyUp(object sender, KeyEventArgs e)
        {
            //NumLock & Insert toggle
            if (e.Modifiers == Keys.NumLock)
            {
                NumLockStatus();
            }

            if (e.Modifiers == Keys.Insert)
            {
                InsertStatus();
            }
        }

        //USB SAFE SAVE
        private void usbSkipButton_Click(object sender, EventArgs e)
        {
            // Skipping disables USB saving and completes the exam.
            usbTimer.Enabled = false;
            blnSaveToUSB = false;
            usbPanel.Visible = false;
            CompleteExam();
        }

        private void usbNextButton_Click(object sender, EventArgs e)
        {
            usbTimer.Enabled = false;
            // Next saves to the detected USB drive during CompleteExam.
            blnSaveToUSB = true;
            usbPanel.Visible = false;
            CompleteExam();
        }

        private void usbTimer_Tick(object sender, EventArgs e)
        {
            // Polls each second for a USB drive; finding one records its letter, enables Next,
            // stops polling and draws a green circle.
            USBFinalSave usb = new USBFinalSave();
            if (usb.USBAvailable)
            {
                USBDriveLetter = usb.USBDrive;
                usbNextButton.Enabled = true;
                usbTimer.Enabled = false;
                drawCircle(Color.Green);
            }
            else
            {
                drawCircle(Color.Red);
            }
        }

        private void closeLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link takes the same path as the shutdown button.
            shutdownEBB();
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void ImageManager_Enter(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
