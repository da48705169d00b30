using DorreLia.Models;
using DorreLia.Service;
using DorreLia.Services;
using DorreLia.UserControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DorreLia.FormsFolder
{
    /// <summary>
    /// The main window. It runs start-up behind the splash, then shows one screen after another:
    /// each screen sets its public fields and hides itself, and the handler of that hide opens the
    /// next step.
    /// </summary>
    public class BaseForm : Form
    {
        public StartUp StartUpProcess;
        public ucWelcome Welcome;
        public ucDownloadExams DownloadExams;
        public ucSelectExamType SelectExamType;
        public ucUserInputExam UserInputExam;
        public ucExam Exam;
        private ExamInformation examInformation;

        public BaseForm()
        {
            Text = "DorreLia";
            ClientSize = new Size(900, 640);
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.White;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            RunStartUp();
        }

        /// <summary>
        /// Loads the settings, runs the start-up checks and opens the first screen, or shows the
        /// start-up message and closes.
        /// </summary>
        public void RunStartUp()
        {
            Splash.ShowSplash();
            using (Graphics graphics = CreateGraphics())
                SessionSettings.DPISettings = (int)graphics.DpiX;
            LoadSettings();
            StartUpProcess = new StartUp();
            StartUpProcess.StartEBB();
            Splash.HideSplash();

            if (StartUpProcess.shutdown)
            {
                MessageBox.Show(StartUpProcess.messageString, "DorreLia", MessageBoxButtons.OK);
                Close();
                return;
            }
            GlobalApplicationSettings.IsExamRecovery = StartUpProcess.recoveryExamsAvailable;
            ShowWelcome();
        }

        /// <summary>
        /// Offers each unfinished exam that start-up found; the one the student takes reopens in
        /// the exam screen with what was saved of it. False when the student takes none.
        /// </summary>
        public bool RecoverExam(List<ExamInformation> exams)
        {
            foreach (ExamInformation exam in exams)
            {
                if (MessageBox.Show("DorreLia found an unfinished exam: " + exam.CourseName + ". Do you want to recover it?", "DorreLia", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    exam.IsExamRecovery = true;
                    SessionSettings.ExamSettings = new ExamSettingService(exam.GetEBBExamID).OpenSettingsFile();
                    exam.ExamID = SessionSettings.ExamSettings.ExamId;
                    ShowExam(exam);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The application settings from Settings\app.enc; the school's settings from the school's
        /// server in API mode, otherwise from Settings\current.enc.
        /// </summary>
        public static void LoadSettings()
        {
            new FolderService(false);
            SessionSettings.AppSettings = new AppSettingsService().OpenApplicationSettingsFile(Application.ProductVersion);
            new FolderService(SessionSettings.AppSettings.IsApi);

            SchoolSettingsService schoolSettingsService = new SchoolSettingsService();
            if (SessionSettings.AppSettings.IsApi)
                GlobalApplicationSettings.InitializationSuccess = schoolSettingsService.SetSchoolSettings();
            else
            {
                schoolSettingsService.OpenCurrentExamSettingsFile();
                GlobalApplicationSettings.InitializationSuccess = SessionSettings.SchoolSettingInitialized;
            }
            new LoadExamService().OpenSettingsFile();
        }

        private void ShowStep(UserControl step)
        {
            Controls.Clear();
            step.Location = new Point(0, 0);
            step.Size = ClientSize;
            Controls.Add(step);
            step.Visible = true;
        }

        public void ShowWelcome()
        {
            Welcome = new ucWelcome();
            Welcome.ucEBBShutdownRequest = new Action<bool>(ShutdownRequest);
            ShowStep(Welcome);
            Welcome.StartControl();
            Welcome.CorrectSizing();
            Welcome.VisibleChanged += WelcomeVisibleChanged;
        }

        private void ShutdownRequest(bool restart)
        {
            Close();
        }

        private void WelcomeVisibleChanged(object sender, EventArgs e)
        {
            if (Welcome.Visible || !Welcome.exited)
                return;
            if (Welcome.GoToActivation)
                Activate();
            else if (StartUpProcess.recoveryExamsAvailable && RecoverExam(StartUpProcess.examsToRecover))
                return;
            else if (SessionSettings.SchoolSettings.AutoLoadCourseList)
                ShowDownloadExams();
            else
                ShowSelectExamType();
        }

        /// <summary>
        /// Asks the activation server for the school code's settings; when it answers with an
        /// activated copy they are saved and the settings loaded as at start-up, and the welcome screen
        /// opens again either way.
        /// </summary>
        public new void Activate()
        {
            AppSettings activated = new ApiRestCalls().GetActivationPost(SessionSettings.AppSettings.SchoolCode, true);
            if (activated != null && activated.IsActivated)
            {
                new AppSettingsService().SaveApplicationSettingsFile(activated);
                SessionSettings.AppSettings = activated;
                LoadSettings();
            }
            else
                MessageBox.Show("DorreLia could not be activated.", "DorreLia", MessageBoxButtons.OK);
            ShowWelcome();
        }

        public void ShowDownloadExams()
        {
            DownloadExams = new ucDownloadExams();
            DownloadExams.SetupForm();
            ShowStep(DownloadExams);
            DownloadExams.SetUsernameFocus();
            DownloadExams.VisibleChanged += DownloadExamsVisibleChanged;
        }

        private void DownloadExamsVisibleChanged(object sender, EventArgs e)
        {
            if (!DownloadExams.Visible && DownloadExams.exited)
                ShowSelectExamType();
        }

        public void ShowSelectExamType()
        {
            SelectExamType = new ucSelectExamType();
            ShowStep(SelectExamType);
            SelectExamType.InitializeDisplay();
            SelectExamType.SetDPISize();
            SelectExamType.VisibleChanged += SelectExamTypeVisibleChanged;
        }

        private void SelectExamTypeVisibleChanged(object sender, EventArgs e)
        {
            if (!SelectExamType.Visible && SelectExamType.exited)
                ShowUserInputExam(SelectExamType.examType);
        }

        public void ShowUserInputExam(int examType)
        {
            UserInputExam = new ucUserInputExam();
            UserInputExam.setExamType(examType);
            ShowStep(UserInputExam);
            UserInputExam.StartControl();
            UserInputExam.ResizeControl();
            UserInputExam.VisibleChanged += UserInputExamVisibleChanged;
        }

        private void UserInputExamVisibleChanged(object sender, EventArgs e)
        {
            if (!UserInputExam.Visible && UserInputExam.exited)
                ShowExam(UserInputExam.pExamInformation);
        }

        /// <summary>
        /// Opens the exam screen for the exam. When the student leaves it, a blocked exam's
        /// lockdown is undone (by the student input screen's LockDown, which saved the settings
        /// before locking; a recovered exam has none) and the program closes.
        /// </summary>
        public void ShowExam(ExamInformation examInformation)
        {
            this.examInformation = examInformation;
            Exam = new ucExam();
            Exam.setExamInformation(examInformation);
            Exam.SizeInitialized();
            ShowStep(Exam);
            Exam.LoadControl();
            Exam.VisibleChanged += ExamVisibleChanged;
        }

        private void ExamVisibleChanged(object sender, EventArgs e)
        {
            if (Exam.Visible || !Exam.isExiting)
                return;
            if (examInformation.ExamType == 1)
                (UserInputExam?.pLockDown ?? new LockDown(Environment.OSVersion.Version.Major)).UnlockComputer();
            Close();
        }
    }
}
