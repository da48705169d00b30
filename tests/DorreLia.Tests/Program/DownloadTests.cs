using DorreLia.Logic;
using DorreLia.Models;
using DorreLia.Service;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorreLia.Tests.Program
{
    public class DownloadTests
    {
        /// <summary>
        /// Fills the dialog's credential boxes and calls the click handler directly, so each call
        /// is one full download attempt.
        /// </summary>
        private static void GetExams(OpenedBaseForm form, string username, string password)
        {
            ProgramHarness.Field<TextBox>(form.DownloadExams, "UsernameText").Text = username;
            ProgramHarness.Field<TextBox>(form.DownloadExams, "PasswordText").Text = password;
            ProgramHarness.Click(form.DownloadExams, "btnGetExams_Click");
        }

        [Fact]
        public void UrlModeStoresTheStudentsExamsEncryptedAndRefusesAWrongPassword()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                server.Write("site-login.txt", "school:secret");
                server.Write("users.txt", "stud:pw\n");
                // Only the first row belongs to "stud", so the stored list must keep it and leave
                // the second out. "Torts Final" in the first row is the exam name offered later.
                server.Write("exams.txt", "Doe,INST1,stud,A123,Prof. Smith,Torts,LAW101,,2,0,1,2,1,Essay,12/31/2099,Torts Final,42,doe@school.edu,1,7\nRoe,INST1,other,B456,Prof. Jones,Contracts,LAW102,,1,0,1,2,1,Essay,12/31/2099,Contracts Final,43,roe@school.edu,1,8\n");
                var school = SessionSettings.SchoolSettings;
                school.Username = "school";
                school.Password = "secret";
                school.DownloadExamsURL = server.Url + "/exams";
                // With this set, the student's password is checked, so the wrong one below must be
                // refused.
                school.RequireExamDownloadPassword = true;
                school.DecryptKey = "K9";

                using (var dialogs = new Dialogs())
                using (var form = new OpenedBaseForm())
                {
                    form.ShowDownloadExams();
                    GetExams(form, "stud", "wrong");
                    // A refused attempt keeps the dialog open so the student can try again, and
                    // shows the no-exams label.
                    Assert.False(form.DownloadExams.exited);
                    Assert.True(ProgramHarness.Field<Label>(form.DownloadExams, "noExamsLabel").Visible);

                    GetExams(form, "stud", "pw");
                    Assert.True(form.DownloadExams.exited);
                    Assert.NotNull(form.SelectExamType);

                    string stored = Path.Combine(folder, "Exams", "exams.enc");
                    Assert.DoesNotContain("Torts", File.ReadAllText(stored));
                    // The list decrypts with "E1" before the school's DecryptKey: "E1" + "K9" =
                    // "E1K9".
                    string exams = new Decryption("E1K9").DecryptTextFromFile(stored);
                    Assert.Contains("Doe,INST1,stud,A123,Prof. Smith,Torts,LAW101", exams);
                    Assert.DoesNotContain("Contracts", exams);

                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "classes.txt"), Path.Combine(folder, "classes.txt"));
                    form.ShowUserInputExam(2);
                    // The downloaded exam's name is listed first, ahead of "MockExam".
                    Assert.Equal(new object[] { "Torts Final", "MockExam" }, ProgramHarness.Field<ComboBox>(form.UserInputExam, "cmbClassNumber").Items.Cast<object>());
                }
            }
        }

        [Fact]
        public void ApiModeRefusesAWrongPasswordAndStoresTheExamListAndTheExamFileEncrypted()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                // Compared byte for byte after the round trip, so the stored file must keep every
                // byte.
                byte[] pdf = { 0x25, 0x50, 0x44, 0x46, 0x2d, 0x31, 0x2e, 0x34, 0x0a, 0xff, 0x00 };
                server.Write("users.txt", "stud:pw\n");
                server.Write("api/schoolsetting/SC.json", "{\"SchoolName\":\"Test School\"}");
                // The exam list is served per username. ExamFile names a file under api/files, and
                // PassCode and UserId make up the stored file's key below.
                server.Write("api/exams/stud.json", "[{\"ExamId\":42,\"UserId\":7,\"Title\":\"Torts Final\",\"CourseName\":\"Torts\",\"Professor\":\"Smith\",\"ExamFile\":\"torts.pdf\",\"PassCode\":\"pc\"}]");
                Directory.CreateDirectory(Path.Combine(server.DataFolder, "api", "files"));
                File.WriteAllBytes(Path.Combine(server.DataFolder, "api", "files", "torts.pdf"), pdf);
                // API mode reads the exam list and files from APIUrl instead of DownloadExamsURL.
                SessionSettings.AppSettings.IsApi = true;
                SessionSettings.AppSettings.APIUrl = server.Url;
                SessionSettings.AppSettings.SchoolCode = "SC";
                SessionSettings.SchoolSettings.RequireExamDownloadPassword = true;

                using (var dialogs = new Dialogs())
                using (var form = new OpenedBaseForm())
                {
                    form.ShowDownloadExams();
                    GetExams(form, "stud", "wrong");
                    Assert.False(form.DownloadExams.exited);
                    // In API mode a refusal shows this exact text.
                    Assert.Equal("No new exams available or incorrect username/password", ProgramHarness.Field<Label>(form.DownloadExams, "noExamsLabel").Text);

                    GetExams(form, "stud", "pw");
                    Assert.True(form.DownloadExams.exited);

                    RemoteExam exam = new ExamSettingService().OpenExamListFile().Single();
                    Assert.Equal(42, exam.ExamId);
                    // The file is stored locally under a name other than the server's.
                    Assert.NotEqual("torts.pdf", exam.ExamFile);
                    string stored = File.ReadAllText(Path.Combine(folder, "Exams", exam.ExamFile));
                    // Key: PassCode "pc", then UserId 7, then the constant text, giving "pc7…".
                    // The decrypted text is base64 that may be wrapped in quotes, hence the Trim.
                    string base64 = new Decryption("pc7" + "EXAM_FILE_SALT_PLACEHOLDER_32CHR").DecryptTextFromString(stored);
                    Assert.Equal(pdf, Convert.FromBase64String(base64.Trim('"')));
                    Assert.Equal("Torts Final", SessionSettings.AvailableExams.Single().Title);
                }
            }
        }
    }
}
