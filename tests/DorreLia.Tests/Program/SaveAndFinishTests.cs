using DorreLia.Logic;
using DorreLia.Models;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorreLia.Tests.Program
{
    /// <summary>
    /// Saving and finishing an exam from the exam screen as BaseForm opens it: timed and network
    /// backups, the final encrypted file and its upload (API and URL mode), take-home saves,
    /// recovery after a crash, and multiple choice.
    /// </summary>
    public class SaveAndFinishTests
    {
        private const string Key = "K9";

        private static void Finish(OpenedBaseForm form)
        {
            ExamHarness.Click(form, "FINISH EXAM");
            ProgramHarness.Click(form.Exam, "btnCompleteExam_Click");
        }

        /// <summary>Two questions from the server, each with the answers Yes (A) and No (B).</summary>
        private static System.Collections.Generic.List<MultipleChoiceQuestion> TwoServerQuestions()
        {
            return Enumerable.Range(1, 2).Select(n => new MultipleChoiceQuestion
            {
                Id = n, Number = n, Question = "Question " + n + "?",
                Answers = { new QuestionAnswer { Letter = "A", AnswerText = "Yes" }, new QuestionAnswer { Letter = "B", AnswerText = "No" } }
            }).ToList();
        }

        /// <summary>The text of an encrypted rich-text answer file.</summary>
        private static string Decrypt(string file, string key)
        {
            using (var text = new RichTextBox { Rtf = new Decryption(key).DecryptTextFromFile(file) })
                return text.Text;
        }

        [Fact]
        public void FinishingInApiModeUploadsTheExamInformationAndTheAnswersEncryptedWithTheSchoolsKey()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                SessionSettings.SchoolSettings.ApiSave = true;
                SessionSettings.SchoolSettings.DecryptKey = Key;
                using (var dialogs = new Dialogs())
                using (var form = ExamHarness.StartExam(server, folder, ExamHarness.Exam(2, 1)))
                {
                    ExamHarness.Keys(ExamHarness.Answer(form, 0), "type \"My first answer\"");
                    Finish(form);

                    Assert.Equal(Color.Green, form.Exam.BackColor);
                    string guid = SessionSettings.ExamSettings.GUID;
                    Assert.True(File.Exists(Path.Combine(server.DataFolder, "uploads", "api", guid + ".json")));
                    // (Mono's WebClient sends the file's bytes without its name for the method "Post".)
                    string uploaded = Directory.GetFiles(Path.Combine(server.DataFolder, "uploads", "api"), guid + "-*").Single();
                    string final = Decrypt(uploaded, Key);
                    Assert.Contains("EXAM INFORMATION", final);
                    Assert.Contains("My first answer", final);
                }
            }
        }

        [Fact]
        public void AnApiUploadThatFailsIsNotShownAsSavedAndOffersTheRetry()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                SessionSettings.SchoolSettings.ApiSave = true;
                using (var dialogs = new Dialogs())
                using (var form = ExamHarness.StartExam(server, folder, ExamHarness.Exam(2, 1)))
                {
                    server.Dispose();
                    Finish(form);
                    Assert.True(ProgramHarness.Field<Button>(form.Exam, "btnNetworkRetry").Visible);
                    Assert.Equal(Color.Yellow, form.Exam.BackColor);
                }
            }
        }

        [Fact]
        public void FinishingInUrlModeUploadsOverHttpsAndARefusedUploadCanBeRetried()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                server.Write("site-login.txt", "school:secret");
                var school = SessionSettings.SchoolSettings;
                school.DecryptKey = Key;
                school.HTTPServer = server.HttpsHost;
                school.HTTPUploadURL = "upload";
                school.Username = "school";
                school.Password = "wrong";
                using (var dialogs = new Dialogs())
                using (var form = ExamHarness.StartExam(server, folder, ExamHarness.Exam(2, 1)))
                {
                    ExamHarness.Keys(ExamHarness.Answer(form, 0), "type \"My second answer\"");
                    Finish(form);

                    Assert.True(ProgramHarness.Field<Button>(form.Exam, "btnNetworkRetry").Visible);
                    Assert.StartsWith("DorreLia was unable to automatically upload your exam.", ProgramHarness.Field<Label>(form.Exam, "lblManualUpload").Text);
                    Assert.False(Directory.Exists(Path.Combine(server.DataFolder, "uploads")));

                    school.Password = "secret";
                    ProgramHarness.Click(form.Exam, "btnNetworkRetry_Click");
                    Assert.Equal(Color.Green, form.Exam.BackColor);
                    Assert.Equal("Your exam was uploaded and saved successfully.", ProgramHarness.Field<Label>(form.Exam, "lblDisplaySave").Text);
                    Assert.Contains("My second answer", Decrypt(Path.Combine(server.DataFolder, "uploads", SessionSettings.ExamSettings.FinalExamName), Key));
                }
            }
        }
    
        [Fact]
        public void TimedSavesBackUpTheAnswerStampTheKeyLogAndMakeTheEncryptedPeriodicSaveInBackups()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                SessionSettings.SchoolSettings.DecryptKey = Key;
                using (var dialogs = new Dialogs())
                using (var form = ExamHarness.StartExam(server, folder, ExamHarness.Exam(2, 1)))
                {
                    ExamHarness.Keys(ExamHarness.Answer(form, 0), "type \"Saved as I go\"");
                    var timer = ProgramHarness.Field<Utilities.ExamTimer>(form.Exam, "pExamTimer");
                    timer.LastTimeStamp = DateTime.Now.AddMinutes(-6.5);
                    timer.LastTHSaveTime = DateTime.Now.AddMinutes(-16.5);
                    // A backup runs on the tick a minute after the last one: the answer, then the key log.
                    timer.LastBacupTime = DateTime.Now.AddSeconds(-58);
                    ExamHarness.Pump(2500);
                    timer.LastBacupTime = DateTime.Now.AddSeconds(-58);
                    ExamHarness.Pump(2500);

                    string exam = Path.Combine(folder, "Exams", form.UserInputExam.pExamInformation.GetEBBExamID);
                    using (var backup = new RichTextBox())
                    {
                        backup.LoadFile(Directory.GetFiles(exam, "*--0-current.exm").Single());
                        Assert.Equal("Saved as I go", backup.Text);
                    }
                    string log = File.ReadAllText(Directory.GetFiles(exam, "*--0-log.exm").Single());
                    Assert.Contains("0,0,S,", log);
                    Assert.Contains("99,0,", log);
                    string periodic = Directory.GetFiles(Path.Combine(folder, "Backups"), "TS-1-A123--*.enc").Single();
                    Assert.Contains("Saved as I go", Decrypt(periodic, Key));
                }
            }
        }

        [Fact]
        public void NetworkBackupUploadsTheKeyLogOverHttpsAndARefusedOneLeavesTheExamRunning()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                server.Write("site-login.txt", "school:secret");
                var school = SessionSettings.SchoolSettings;
                school.HTTPServer = server.HttpsHost;
                school.HTTPUploadURL = "upload";
                school.Username = "school";
                school.Password = "changed";
                using (var dialogs = new Dialogs())
                using (var form = ExamHarness.StartExam(server, folder, ExamHarness.Exam(2, 1)))
                {
                    var timer = ProgramHarness.Field<Utilities.ExamTimer>(form.Exam, "pExamTimer");
                    timer.LastHTTPSaveTime = DateTime.Now.AddMinutes(-8.5);
                    ExamHarness.Pump(3000);
                    // The refused backup counts as a failed one, and the exam goes on.
                    Assert.Equal(1, ProgramHarness.Field<int>(ProgramHarness.Field<object>(form.Exam, "pNetworkTools"), "intNetworkFail"));
                    ExamHarness.Keys(ExamHarness.Answer(form, 0), "type \"Still here\"");
                    Assert.Equal("Still here", ExamHarness.Answer(form, 0).Text);

                    school.Password = "secret";
                    timer.LastHTTPSaveTime = DateTime.Now.AddMinutes(-8.5);
                    string uploads = Path.Combine(server.DataFolder, "uploads");
                    for (int wait = 0; wait < 20 && !Directory.Exists(uploads); wait++)
                        ExamHarness.Pump(250);

                    string uploaded = Directory.GetFiles(uploads, "*--UPLOADLOG.exm").Single();
                    Assert.StartsWith("1 ><--Question-->< 1", File.ReadAllText(uploaded));
                    Assert.Empty(Directory.GetFiles(folder, "*--UPLOADLOG.exm", SearchOption.AllDirectories));
                    Finish(form);
                    Assert.Equal(Color.Green, form.Exam.BackColor);
                }
            }
        }

        [Fact]
        public void ATakeHomeExamSavedAndLeftComesBackWithItsAnswersSettingsAndTimeAfterTheNextWelcomeAndIsThenSubmitted()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                var school = SessionSettings.SchoolSettings;
                school.DecryptKey = Key;
                school.HTTPServer = server.HttpsHost;
                school.HTTPUploadURL = "upload";
                school.ApiSave = true;
                school.MChoice = true;
                // Ten questions: the end of question 1 is not taken for that of question 10.
                RemoteExam exam = ExamHarness.Exam(3, 10);
                exam.MultipleChoiceQuestions = TwoServerQuestions();
                using (var dialogs = new Dialogs())
                {
                    string guid;
                    using (var form = ExamHarness.StartExam(server, folder, exam))
                    {
                        guid = SessionSettings.ExamSettings.GUID;
                        form.UserInputExam.pExamInformation.SetTakeHomeSettings(0, 1, 14);
                        ExamHarness.Keys(ExamHarness.Answer(form, 0), "type \"Work in progress\"");
                        var tabs = ProgramHarness.Field<TabControl>(form.Exam, "SectionTabStrip");
                        tabs.SelectedIndex = 9;
                        ExamHarness.Keys(ExamHarness.Answer(form, 9), "type \"Tenth answer\"");
                        tabs.SelectedIndex = 10;
                        var questions = ProgramHarness.Field<System.Collections.Generic.List<UserControls.ucMultiChoice>>(form.Exam, "multipleChoiceQuestions");
                        ProgramHarness.Field<RadioButton>(questions.Single(q => q.Id == 2), "RadioButton1").PerformClick();
                        ExamHarness.Click(form, "FINISH EXAM");
                        ProgramHarness.Click(form.Exam, "btnSaveTakeHome_Click");

                        Assert.StartsWith("Your exam was saved successfully.", ProgramHarness.Field<Label>(form.Exam, "lblDisplaySave").Text);
                        string uploaded = Directory.GetFiles(Path.Combine(server.DataFolder, "uploads"), "*TH-1.enc").Single();
                        Assert.Contains("Work in progress", new Decryption("TH" + Key).DecryptTextFromFile(uploaded));
                        ProgramHarness.Click(form.Exam, "btnShutDown_Click");
                        Assert.True(form.IsDisposed);
                    }

                    SessionSettings.ExamSettings = new RemoteExam();
                    using (var form = ExamHarness.NextStart())
                    {
                        Assert.Equal("Work in progress", ExamHarness.Answer(form, 0).Text.TrimEnd('\n'));
                        Assert.Equal("Tenth answer", ExamHarness.Answer(form, 9).Text.TrimEnd('\n'));

                        // Submitted at last through the school's API, with its time typing carried on.
                        Finish(form);
                        Assert.EndsWith("TH-FINAL.enc", SessionSettings.ExamSettings.FinalExamName);
                        Assert.True(File.Exists(Path.Combine(server.DataFolder, "uploads", "api", guid + ".json")));
                        string final = Decrypt(Directory.GetFiles(Path.Combine(server.DataFolder, "uploads", "api"), guid + "-*").Single(), Key);
                        Assert.Contains("Time Typing:   00:01:", final);
                        Assert.Contains("Work in progress", final);
                        Assert.Contains("1. \n2. A", final);
                    }
                }
            }
        }

        [Fact]
        public void AnExamLeftUnfinishedIsOfferedAfterTheNextWelcomeAndReopensWithItsAnswersAndReadableKeyLog()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                SessionSettings.SchoolSettings.EncryptBackups = true;
                SessionSettings.SchoolSettings.DecryptKey = Key;
                SessionSettings.SchoolSettings.MChoice = true;
                RemoteExam exam = ExamHarness.Exam(2, 2);
                exam.MultipleChoiceQuestions = TwoServerQuestions();
                using (var dialogs = new Dialogs())
                {
                    string examId;
                    using (var form = ExamHarness.StartExam(server, folder, exam))
                    {
                        examId = form.UserInputExam.pExamInformation.GetEBBExamID;
                        ExamHarness.Keys(ExamHarness.Answer(form, 0), "type \"Before the crash\"");
                        // Moving to the multiple choice backs question 1 up, and moving on to
                        // question 2 backs the chosen answer up; then the program stops.
                        ProgramHarness.Field<TabControl>(form.Exam, "SectionTabStrip").SelectedIndex = 2;
                        var questions = ProgramHarness.Field<System.Collections.Generic.List<UserControls.ucMultiChoice>>(form.Exam, "multipleChoiceQuestions");
                        ProgramHarness.Field<RadioButton>(questions.Single(q => q.Id == 2), "RadioButton1").PerformClick();
                        ProgramHarness.Field<TabControl>(form.Exam, "SectionTabStrip").SelectedIndex = 1;
                        ExamHarness.Pump(300);
                    }

                    int asked = dialogs.Messages.Count;
                    using (var form = ExamHarness.NextStart())
                    {
                        Assert.Equal("DorreLia found an unfinished exam: Torts. Do you want to recover it?", dialogs.Messages.Skip(asked).Single());
                        Assert.Equal("Before the crash", ExamHarness.Answer(form, 0).Text.TrimEnd('\n'));
                        Assert.Contains("Approx. Crash:", File.ReadAllText(Path.Combine(folder, "Exams", examId, "recoveryLog.txt")));

                        Finish(form);
                        string keyLog = new Decryption(Key).DecryptTextFromFile(Directory.GetFiles(Path.Combine(folder, "Exams", examId), "*LOGBACKUP.enc").Single());
                        Assert.Contains("0,0,B,", keyLog);
                        Assert.Contains("1. \n2. A", Decrypt(Path.Combine(folder, "Exams", examId, SessionSettings.ExamSettings.FinalExamName), Key));
                    }
                }
            }
        }

        [Fact]
        public void TheBubbleSheetsChosenAnswersAreInTheFinalFile()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                SessionSettings.SchoolSettings.MChoice = true;
                SessionSettings.SchoolSettings.DecryptKey = Key;
                RemoteExam exam = ExamHarness.Exam(2, 1);
                exam.MultipleChoiceCount = 3;
                using (var dialogs = new Dialogs())
                using (var form = ExamHarness.StartExam(server, folder, exam))
                {
                    ProgramHarness.Field<TabControl>(form.Exam, "SectionTabStrip").SelectedIndex = 1;
                    var sheet = ProgramHarness.Field<UserControls.ucMulti[]>(form.Exam, "multipleChoiceBubbleSheet");
                    ProgramHarness.Field<RadioButton>(sheet[0], "RadioButtonB").PerformClick();
                    ProgramHarness.Field<RadioButton>(sheet[2], "RadioButtonD").PerformClick();
                    Finish(form);

                    string final = Decrypt(Path.Combine(folder, "Exams", form.UserInputExam.pExamInformation.GetEBBExamID, SessionSettings.ExamSettings.FinalExamName), Key);
                    Assert.Contains("Multiple Choice Answers", final);
                    Assert.Contains("1. B\n2. \n3. D", final);
                    string copy = Directory.GetFiles(Path.Combine(folder, "Exams", form.UserInputExam.pExamInformation.GetEBBExamID), "*_MultiBackup.enc").Single();
                    Assert.Contains("1. B" + Environment.NewLine + "2. " + Environment.NewLine + "3. D", new Decryption(Key).DecryptTextFromFile(copy));
                }
            }
        }

        [Fact]
        public void TheServersMultipleChoiceQuestionsAreAnsweredAndTheAnswersAreInTheFinalFile()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                SessionSettings.SchoolSettings.MChoice = true;
                SessionSettings.SchoolSettings.DecryptKey = Key;
                RemoteExam exam = ExamHarness.Exam(2, 1);
                exam.MultipleChoiceQuestions = TwoServerQuestions();
                using (var dialogs = new Dialogs())
                using (var form = ExamHarness.StartExam(server, folder, exam))
                {
                    ProgramHarness.Field<TabControl>(form.Exam, "SectionTabStrip").SelectedIndex = 1;
                    var questions = ProgramHarness.Field<System.Collections.Generic.List<UserControls.ucMultiChoice>>(form.Exam, "multipleChoiceQuestions");
                    ProgramHarness.Field<RadioButton>(questions.Single(q => q.Id == 2), "RadioButton1").PerformClick();
                    Finish(form);

                    string final = Decrypt(Path.Combine(folder, "Exams", form.UserInputExam.pExamInformation.GetEBBExamID, SessionSettings.ExamSettings.FinalExamName), Key);
                    Assert.Contains("1. \n2. A", final);
                }
            }
        }
    }
}
