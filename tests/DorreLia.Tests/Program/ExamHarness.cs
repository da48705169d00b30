using DorreLia.Models;
using DorreLia.Service;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DorreLia.Tests.Program
{
    /// <summary>
    /// Opens the exam screen the way the program does: the student input screen's Start Exam (the
    /// school's server lets the exam start), then BaseForm's next step. Keys go in through the X
    /// server (xdotool), as a student's would.
    /// </summary>
    public static class ExamHarness
    {
        public static RemoteExam Exam(int examTypeId, int essays)
        {
            return new RemoteExam { ExamId = 42, UserId = 7, Title = "Torts Final", CourseName = "Torts", Professor = "Smith", ClassId = "LAW101", PassCode = "open sesame", EssayCount = essays, ExamTypeId = examTypeId, IsSpellCheck = true, AllowCopyPaste = true, ReleaseDate = DateTime.Now.AddDays(-1), DueDate = DateTime.Now.AddDays(1) };
        }

        /// <summary>
        /// The program folder gets the files that lie beside the exe (dictionaries, pane icons).
        /// </summary>
        public static OpenedBaseForm StartExam(SchoolServer server, string folder, RemoteExam exam)
        {
            foreach (string file in new[] { "en_US.aff", "en_US.dic", "Hunspellx86.dll", "bitmap.bmp" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(folder, file), true);
            SessionSettings.AppSettings.IsApi = true;
            SessionSettings.AppSettings.APIUrl = server.Url;
            new ExamSettingService().SaveExamListFile(new List<RemoteExam> { exam });
            server.Write("api/exams/stud.json", Newtonsoft.Json.JsonConvert.SerializeObject(new[] { exam }));

            var form = new OpenedBaseForm();
            form.ShowUserInputExam(exam.ExamTypeId);
            ProgramHarness.Field<ComboBox>(form.UserInputExam, "cmbClassNumber").SelectedIndex = 0;
            ProgramHarness.Field<TextBox>(form.UserInputExam, "examPasswordText").Text = exam.PassCode;
            ProgramHarness.Field<TextBox>(form.UserInputExam, "txtAnonymousNumber").Text = "A123";
            ProgramHarness.Click(form.UserInputExam, "btnStartExam_Click");
            Pump(500);
            return form;
        }

        /// <summary>
        /// The program's next start: start-up's checks, then the welcome screen, which the school's
        /// settings given here (a term not yet over) let the student pass with Continue.
        /// </summary>
        public static OpenedBaseForm NextStart()
        {
            SessionSettings.SchoolSettings.ExpirationDate = DateTime.Now.AddDays(30);
            GlobalApplicationSettings.InitializationSuccess = true;
            var form = new OpenedBaseForm { StartUpProcess = new StartUp() };
            form.StartUpProcess.StartEBB();
            form.ShowWelcome();
            ProgramHarness.Click(form.Welcome, "cmdOKButton_Click_1");
            Pump(500);
            return form;
        }

        /// <summary>Runs the program's message loop (timers, painting, input) for a while.</summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Focuses the control and sends it keys ("type TEXT" or "key ctrl+b ..."); the pointer is
        /// put over it, as X gives the keys to the window under the pointer here.
        /// </summary>
        public static void Keys(Control target, string xdotoolArguments)
        {
            target.Focus();
            System.Drawing.Point middle = target.PointToScreen(new System.Drawing.Point(target.Width / 2, target.Height / 2));
            Process keys = Process.Start(new ProcessStartInfo("xdotool", "mousemove " + middle.X + " " + middle.Y + " " + xdotoolArguments) { UseShellExecute = false });
            while (!keys.HasExited)
                Pump(20);
            Pump(400);
        }

        public static ucEssayBox[] EssayBoxes(OpenedBaseForm form)
        {
            return ProgramHarness.Field<ucEssayBox[]>(form.Exam, "essayBox");
        }

        public static RichTextBox Answer(OpenedBaseForm form, int question)
        {
            return ProgramHarness.Field<RichTextBox>(EssayBoxes(form)[question], "RTB");
        }

        /// <summary>The Format bar's button with that caption, clicked after the update timer ran.</summary>
        public static void Click(OpenedBaseForm form, string caption)
        {
            Pump(300);
            Button(form, caption).PerformClick();
            Pump(300);
        }

        public static ToolStripButton Button(OpenedBaseForm form, string caption)
        {
            return ProgramHarness.Field<ToolStrip>(form.Exam, "FormatBar").Items.OfType<ToolStripButton>().FirstOrDefault(b => b.Text == caption);
        }
    }
}
