using DorreLia.FormsFolder;
using DorreLia.Models;
using DorreLia.Service;
using DorreLia.Utilities;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorreLia.Tests.Program
{
    /// <summary>
    /// The main window opened behind start-up: the tests fill the session settings themselves and
    /// open the step they check.
    /// </summary>
    public class OpenedBaseForm : BaseForm
    {
        public OpenedBaseForm()
        {
            Show();
        }

        protected override void OnShown(EventArgs e)
        {
        }
    }

    public class ScreenTests
    {
        [Fact]
        public void WelcomePastTheExpiryHidesContinueAndExitClosesTheProgram()
        {
            ProgramHarness.NewProgramFolder();
            SessionSettings.SchoolSettings.ExpirationDate = DateTime.Now.AddDays(-1);
            System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Welcome.rtf"), System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "/Welcome.rtf", true);
            using (var dialogs = new Dialogs())
            using (var form = new OpenedBaseForm())
            {
                form.ShowWelcome();

                Assert.Contains("You have reached this semester's expiration contact your school administrators for an update.", dialogs.Messages);
                Assert.False(ProgramHarness.Field<Button>(form.Welcome, "cmdOKButton").Visible);
                Assert.True(ProgramHarness.Field<Button>(form.Welcome, "cmdExit").Visible);
                Assert.True(ProgramHarness.Field<Label>(form.Welcome, "lbldaysleft").Right <= form.Welcome.Width);

                ProgramHarness.Click(form.Welcome, "cmdExit_Click_1");
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void ExamTypeIsRequiredAndTheChoiceOpensStudentInput()
        {
            ProgramHarness.NewProgramFolder();
            SessionSettings.SchoolSettings.UnblockedExam = true;
            using (var dialogs = new Dialogs())
            using (var form = new OpenedBaseForm())
            {
                form.ShowSelectExamType();
                ProgramHarness.Click(form.SelectExamType, "btnContinue_Click");
                Assert.Contains("You must select an exam type.", dialogs.Messages);
                Assert.Null(form.UserInputExam);

                ProgramHarness.Field<CheckBox>(form.SelectExamType, "chkTakeHome").Checked = true;
                ProgramHarness.Click(form.SelectExamType, "btnContinue_Click");

                Assert.Equal(3, form.SelectExamType.examType);
                Assert.Equal(2, form.SelectExamType.viewExamType);
                Assert.NotNull(form.UserInputExam);
                Assert.Contains(form.UserInputExam, form.Controls.Cast<Control>());
            }
        }

        [Fact]
        public void StudentInputRefusesBlankFieldsAndAWrongPassCodeThenStartsTheExam()
        {
            using (var server = new SchoolServer())
            {
                ProgramHarness.NewProgramFolder();
                SessionSettings.AppSettings.IsApi = true;
                SessionSettings.AppSettings.APIUrl = server.Url;
                var exam = new RemoteExam { ExamId = 42, UserId = 7, Title = "Torts Final", CourseName = "Torts", Professor = "Smith", ClassId = "LAW101", PassCode = "open sesame", EssayCount = 2, ExamTypeId = 2, AllowZoom = false, ReleaseDate = DateTime.Now.AddDays(-1), DueDate = DateTime.Now.AddDays(1) };
                new ExamSettingService().SaveExamListFile(new List<RemoteExam> { exam });
                server.Write("api/exams/stud.json", Newtonsoft.Json.JsonConvert.SerializeObject(new[] { exam }));
                server.Write("api/schoolsetting/SC.json", "{\"SchoolName\":\"Test School\"}");

                using (var dialogs = new Dialogs())
                using (var form = new OpenedBaseForm())
                {
                    form.ShowUserInputExam(2);
                    var input = form.UserInputExam;
                    ProgramHarness.Field<ComboBox>(input, "cmbClassNumber").SelectedIndex = 0;
                    var passCode = ProgramHarness.Field<TextBox>(input, "examPasswordText");
                    Assert.True(passCode.Visible);

                    passCode.Text = "wrong";
                    ProgramHarness.Click(input, "btnStartExam_Click");
                    Assert.Equal("Incorrect password.", dialogs.Messages[dialogs.Messages.Count - 1]);

                    passCode.Text = "open sesame";
                    ProgramHarness.Field<TextBox>(input, "txtAnonymousNumber").Text = "";
                    ProgramHarness.Click(input, "btnStartExam_Click");
                    Assert.Equal("Exam ID may not be left blank.", dialogs.Messages[dialogs.Messages.Count - 1]);
                    Assert.False(input.exited);

                    ProgramHarness.Field<TextBox>(input, "txtAnonymousNumber").Text = "A123";
                    int messages = dialogs.Messages.Count;
                    ProgramHarness.Click(input, "btnStartExam_Click");

                    // The server let the exam start; the answers' details, the computer's details
                    // and the exam folder are written, and the screen hands on.
                    Assert.Equal(new[] { "You have selected 2 question(s) is this correct?" }, dialogs.Messages.Skip(messages));
                    Assert.True(input.exited);
                    Assert.Equal(42, SessionSettings.ExamSettings.ExamId);
                    Assert.True(Guid.TryParse(SessionSettings.ExamSettings.GUID, out _));
                    Assert.NotNull(SessionSettings.ExamSettings.Computer);
                    Assert.Equal(Environment.OSVersion.VersionString, SessionSettings.ExamSettings.ComputerOS);
                    Assert.NotNull(SessionSettings.ExamSettings.IPAddress);
                    string examId = input.pExamInformation.GetEBBExamID;
                    Assert.True(System.IO.Directory.Exists(System.IO.Path.Combine(Folders.EBBApplication, "Exams", examId)));
                    Assert.Equal("A123", new WindowsRegistry(examId).ReadRegistry(Registry.CurrentUser, @"Software\VeltaDor Data\Exams\" + examId, "StudentID", true));
                }
            }
        }
    }
}
