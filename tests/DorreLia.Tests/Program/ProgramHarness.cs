using DorreLia.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorreLia.Tests.Program
{
    /// <summary>
    /// A fresh program state: the program's folders in a new temporary folder and new session
    /// settings, as start-up leaves them.
    /// </summary>
    public static class ProgramHarness
    {
        /// <summary>
        /// Tests run one at a time, as the assembly attribute sets, because they share these static
        /// folders and settings and the registry.
        /// </summary>
        public static string NewProgramFolder()
        {
            // A new folder for each call keeps files from earlier tests out of the way.
            string folder = Path.Combine(Path.GetTempPath(), "dorrelia-" + Guid.NewGuid().ToString("N"));
            Folders.EBBApplication = folder;
            Folders.EBBApplicationSettings = Path.Combine(folder, "Settings");
            Folders.EBBApplicationSettingsExams = Path.Combine(folder, "Exams");
            Folders.Documents = Path.Combine(folder, "Documents");
            foreach (string f in new[] { Folders.EBBApplicationSettings, Folders.EBBApplicationSettingsExams, Folders.Documents })
                Directory.CreateDirectory(f);
            // Drops exam entries a previous test left in the registry, which would otherwise be
            // offered for recovery. With false, a missing key raises no error.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\VeltaDor Data\Exams", false);
            // Runs the static constructor again, so GlobalApplicationSettings starts from its
            // initial values.
            typeof(GlobalApplicationSettings).TypeInitializer.Invoke(null, null);
            SessionSettings.AppSettings = new AppSettings { PCEBBVersion = "1.0.0.0" };
            SessionSettings.SchoolSettings = new SchoolSettings { PcMinVer = "1.0.0.0", AutoLoadCourseList = true, QuestionSection = "question", CourseNameLabel = "Course", StudentExamIDLabel = "Exam ID", ExamNameLabel = "Exam Name", ProfessorNameLabel = "Professor", StudentNameLabel = "Name", ExamIDMaxLength = 20 };
            SessionSettings.ExamSettings = new RemoteExam();
            SessionSettings.AvailableExams = new List<RemoteExam>();
            return folder;
        }

        /// <summary>
        /// Reads an instance field of any visibility. An unknown name throws
        /// NullReferenceException, and a wrong T throws InvalidCastException.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Calls a private event handler as a click would.</summary>
        public static void Click(object owner, string handler)
        {
            // Only non-public instance handlers are found. The owner is passed as the sender.
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }
    }

    /// <summary>
    /// Answers the program's message boxes while a test runs (OK, or Yes where asked) and keeps
    /// their texts.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public Dialogs()
        {
            // A WinForms timer ticks only while a message loop runs. A shown message box runs one,
            // so each box is answered from inside its own modal loop.
            timer.Tick += (s, e) =>
            {
                // Copied to a list because closing a form changes OpenForms. The type and private
                // field names are those of Mono's message box.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                    // Yes is set on every box, whatever its buttons.
                    form.DialogResult = DialogResult.Yes;
                    form.Close();
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            // Messages stay readable after disposal.
            timer.Dispose();
        }
    }

    /// <summary>
    /// The school's server stand-in, started on a free local port over a data folder.
    /// </summary>
    public sealed class SchoolServer : IDisposable
    {
        public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "school-" + Guid.NewGuid().ToString("N"));
        public readonly string Url;
        /// <summary>The HTTPS host and port with a trailing slash, as HTTPServer names it for uploads.</summary>
        public readonly string HttpsHost;
        private readonly Process process;

        /// <summary>The certificate that .ci/run makes and Mono trusts (make-certificate.sh).</summary>
        public static readonly string Certificate = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "dorrelia-school", "school.pfx");

        public SchoolServer()
        {
            Directory.CreateDirectory(DataFolder);
            // Port 0 lets the system pick a free port, which is then released for the server.
            int port = FreePort(), httpsPort = FreePort();
            Url = "http://127.0.0.1:" + port;
            HttpsHost = "127.0.0.1:" + httpsPort + "/";
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SchoolServer.exe");
            // Arguments in order: HTTP port, data folder, HTTPS port, certificate. Paths are
            // quoted because they may hold spaces.
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + DataFolder + "\" " + httpsPort + " \"" + Certificate + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server writes its first line, so tests start only after that.
            process.StandardOutput.ReadLine();
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Write(string path, string text)
        {
            string file = Path.Combine(DataFolder, path);
            // Creates subfolders, so paths like "api/exams/stud.json" work.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        public void Dispose()
        {
            // Kill throws on a process that has exited, hence the check.
            if (!process.HasExited)
                process.Kill();
        }
    }
}
