using DorreLia.Models;
using Microsoft.Win32;
using System;
using System.IO;
using Xunit;

namespace DorreLia.Tests.Program
{
    public class StartUpTests
    {
        [Fact]
        public void ApiModeRefusesAnOlderVersionThenAcceptsAndReadsTheKillListAndClassList()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                server.Write("api/processes.json", "[\"notepad\",\"calc\"]");
                SessionSettings.AppSettings.IsApi = true;
                SessionSettings.AppSettings.APIUrl = server.Url;
                SessionSettings.SchoolSettings.HTTPServer = server.Url;

                SessionSettings.SchoolSettings.PcMinVer = "2.0.0.0";
                var refused = new StartUp();
                refused.StartEBB();
                Assert.True(refused.shutdown);
                Assert.Equal("EBB requires an update before it can run. EBB will close.", refused.messageString);

                SessionSettings.SchoolSettings.PcMinVer = "1.0.0.0";
                SessionSettings.SchoolSettings.AutoLoadCourseList = false;
                SessionSettings.SchoolSettings.DownloadExamsURL = server.Url + "/exams";
                server.Write("classes.txt", "--[Classes]--\r\n101,Prof. Smith,Torts,3\r\n");
                var accepted = new StartUp();
                accepted.StartEBB();
                Assert.False(accepted.shutdown);
                Assert.Equal(new[] { "notepad", "calc" }, SessionSettings.KillProcesses);
                Assert.Contains("101,Prof. Smith,Torts,3", File.ReadAllText(Path.Combine(folder, "classes.txt")));

                // A step that fails (a school with no minimum version) still leaves the machine
                // checks to refuse a custom background.
                const string policy = @"SOFTWARE\Policies\Microsoft\Windows\System";
                SessionSettings.SchoolSettings.PcMinVer = "";
                Registry.LocalMachine.CreateSubKey(policy).SetValue("UseOEMBackground", 1, RegistryValueKind.DWord);
                var background = new StartUp();
                background.StartEBB();
                Registry.LocalMachine.OpenSubKey(policy, true).DeleteValue("UseOEMBackground");
                Assert.True(background.shutdown);
                Assert.Equal("DorreLia cannot be operated when a custom background is applied.", background.messageString);
            }
        }

        [Fact]
        public void UrlModeRunsTheUpdaterAndReadsKillListClassListAndVersion()
        {
            using (var server = new SchoolServer())
            {
                string folder = ProgramHarness.NewProgramFolder();
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EBBUpdate.exe"), Path.Combine(folder, "EBBUpdate.exe"));
                server.Write("site-login.txt", "school:secret");
                server.Write("www/processes.txt", "--[Terminate_Process_List]--\r\nnotepad\r\ncalc\r\n");
                server.Write("www/version.txt", "<PC>1.5.0.0</PC><BUILD>0</BUILD>");
                server.Write("classes.txt", "--[Classes]--\r\n101,Prof. Smith,Torts,3\r\n");
                var school = SessionSettings.SchoolSettings;
                school.Username = "school";
                school.Password = "secret";
                school.HTTPServer = server.Url + "/";
                school.VersionControlURL = server.Url + "/version.txt";
                school.DownloadExamsURL = server.Url + "/exams";
                school.AutoLoadCourseList = false;
                SessionSettings.AppSettings.PCEBBVersion = "1.5.0.0";

                var startUp = new StartUp();
                startUp.StartEBB();

                Assert.False(startUp.shutdown);
                Assert.Equal("1.5.0.0", school.PcMinVer);
                Assert.Equal(new[] { "notepad", "calc" }, SessionSettings.KillProcesses);
                Assert.Contains("101,Prof. Smith,Torts,3", File.ReadAllText(Path.Combine(folder, "classes.txt")));
            }
        }
    }
}
