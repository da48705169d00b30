/*
 * Runs the start-up checks that decide whether the exam client may start, and reports the result
 * through the public shutdown flag and messageString instead of throwing. InitializeSystem, also
 * reached through StartEBB, checks write access to the application folder and, outside API mode,
 * runs the local updater. It then compares the installed version and the Windows build with the
 * school limits, loads the process list to terminate and downloads the course list. Next come the
 * LockDown checks, then the exams left for recovery. The first gate that fails sets both fields
 * and returns.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using DorreLia.Utilities;
using DorreLia.Models;
using DorreLia.Service;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace DorreLia
{
    public  class StartUp
    {
        private const string CLASS_NAME = "StartUp";
        private Update pEBBUpdate;
        private NetworkTools pNetwork;
        private LockDown pLockDown;
        /// <summary>
        /// Set true by any failed gate; messageString then holds the text to show.
        /// </summary>
        public bool shutdown = false;
        public string messageString;
        private Recovery pRecovery;
        public bool recoveryExamsAvailable;
        /// <summary>
        /// Stays null, and recoveryExamsAvailable stays false, when Recovery reports nothing to
        /// recover.
        /// </summary>
        public List<ExamInformation> examsToRecover;
        private VersionControl pVersionControl;

        /// <summary>
        /// Configure the local machine to wroker with Electronic BB
        /// </summary>
        public void InitializeSystem()
        {
            // Only the major version number reaches LockDown.
            OperatingSystem osInfo = Environment.OSVersion;
            pLockDown = new LockDown(osInfo.Version.Major);
            pVersionControl = new VersionControl();
            pNetwork = new NetworkTools();

            try
            {
                FilesPaths pFilesPath = new FilesPaths();
                // Without write access to the application folder, start-up stops before the
                // updater or any download runs.
                if (!pFilesPath.IsPermissionToWrite(pFilesPath.EBBAppPath)) 
                {
                    this.messageString = "You must be running as an administrator on this computer. Unable to write to the application directory so EBB will close.";
                    this.shutdown = true;
                    return;
                }

                // API mode skips the local updater and takes the process list from the API below;
                // pEBBUpdate is created only in this branch and used only under the same
                // condition.
                if (!SessionSettings.AppSettings.IsApi) {
                    RunEBBUpdate();
                    Thread.Sleep(3500);
                    pEBBUpdate = new Update();
                }

                // The version gate runs before the Windows gate; each helper also sets shutdown
                // and messageString itself.
                if (!this.IsEBBUpdateToDate())
                {
                    this.messageString = "EBB requires an update before it can run. EBB will close.";
                    this.shutdown = true;
                    return;
                }

                if (!this.IsRunningCorrectWindows())
                {
                    this.messageString = "EBB is unable to run on this version of Windows. EBB will close.";
                    this.shutdown = true;
                    return;
                }

                try
                {
                    //check to see if there are any updates that are required
                    if (!SessionSettings.AppSettings.IsApi)
                    {
                        pEBBUpdate.CheckForUpdate(SessionSettings.SchoolSettings.UpdateURL);
                        if (!string.IsNullOrEmpty(SessionSettings.SchoolSettings.HTTPServer + "processes.txt"))
                        {
                            SessionSettings.KillProcesses = LoadKillProcesses(pNetwork.DownloadProgramsToKill(SessionSettings.SchoolSettings.HTTPServer + "processes.txt", SessionSettings.SchoolSettings.Username, SessionSettings.SchoolSettings.Password));
                        }
                    } else {
                        // In API mode the endpoint's JSON array of strings becomes the kill list
                        // as it is, without the header filtering that LoadKillProcesses applies.
                        string ResponseText = DorreLia.Service.ApiService.ApiGet("/api/software/processes");
                        List<string> ProcessList = JsonConvert.DeserializeObject<List<string>>(ResponseText);
                        SessionSettings.KillProcesses = ProcessList;
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.RecordError(CLASS_NAME, "Closing Requested Processes", ex.Message,false);
                }

                // With automatic course loading off, the downloaded exam list is written to the
                // classes file in the application folder.
                if (!SessionSettings.SchoolSettings.AutoLoadCourseList)
                {
                    //donwload the courses 
                    pFilesPath.WriteFileClasses(pFilesPath.EBBAppPath + pFilesPath.ClassesFileName, pNetwork.DownloadExams(SessionSettings.SchoolSettings.DownloadExamsURL, SessionSettings.SchoolSettings.Username, SessionSettings.SchoolSettings.Password));
                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog(CLASS_NAME, "InitializeSystem", ex.Message);
            }

            // A failed step above is logged, and these checks still run.
            //check to see if the student can run this program
            if (pLockDown.IsInsideVM)
            {
                this.messageString = "DorreLia cannot be operated inside a virtual computer.";
                this.shutdown = true;
                return;
            }

            if (pLockDown.IsCustomBackGround)
            {
                this.messageString = "DorreLia cannot be operated when a custom background is applied.";
                this.shutdown = true;
                return;
            }

            if (pLockDown.IsCurrentRemoteSession)
            {
                this.messageString = "DorreLia cannot be operated while this is an active remote desktop session.";
                this.shutdown = true;
                return;
            }

            // Reached only when no gate has set shutdown.
            getExamsForRecovery();
        }

        private bool IsEBBUpdateToDate()
        {
            // Outside API mode, a non-empty downloaded version overrides PcMinVer; otherwise the
            // stored minimum is used.
            if (!SessionSettings.AppSettings.IsApi)
            {
                pNetwork = new NetworkTools();
                pVersionControl.CurrentEBBPCVersion = pNetwork.DownloadVersionControl(SessionSettings.SchoolSettings.VersionControlURL, SessionSettings.SchoolSettings.Username, SessionSettings.SchoolSettings.Password);
                if(!string.IsNullOrEmpty(pVersionControl.CurrentEBBPCVersion)) SessionSettings.SchoolSettings.PcMinVer = pVersionControl.CurrentEBBPCVersion;
            }

            // Fails when IsEBBVersionNewer(minimum, installed) returns false; a non-blank
            // CustomLanguage replaces the default message.
            if (!pVersionControl.IsEBBVersionNewer(SessionSettings.SchoolSettings.PcMinVer, SessionSettings.AppSettings.PCEBBVersion))
            {
                this.messageString = "Your school has a new version of DorreLia.  An update is required before an exam can be taken.";
                if (pVersionControl.CustomLanguage.Trim().Length > 0) this.messageString = pVersionControl.CustomLanguage;
                this.shutdown = true;
                return false;
            }

            return true;
        }

        private bool IsRunningCorrectWindows()
        {
            try
            {
                // Build number from HKLM, such as "22631"; when the key is missing, GetValue
                // returns null, the ToString call throws, and the catch lets the check pass.
                int winVer = Convert.ToInt32(Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CurrentBuild", "").ToString());
                if (!SessionSettings.AppSettings.IsApi)
                {
                    pNetwork = new NetworkTools();
                    pVersionControl.MaxPCVersion = pNetwork.DownloadVersionControl(SessionSettings.SchoolSettings.VersionControlURL, SessionSettings.SchoolSettings.Username, SessionSettings.SchoolSettings.Password);
                    if (!string.IsNullOrEmpty(pVersionControl.MaxPCVersion)) SessionSettings.SchoolSettings.PCMax = pVersionControl.MaxPCVersion;
                }

                // A PCMax of "0" or empty means there is no ceiling.
                if (SessionSettings.SchoolSettings.PCMax == "0" || string.IsNullOrEmpty(SessionSettings.SchoolSettings.PCMax))
                    return true;

                // Rejects builds above the ceiling: a PCMax of "19045" rejects build 22631 but
                // accepts 19045.
                if (winVer > Convert.ToInt32(SessionSettings.SchoolSettings.PCMax))
                {
                    this.messageString = "DorreLia does not support this version of Windows";
                    this.shutdown = true;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any read or parse failure is logged and the check passes.
                ErrorLogService.WriteErrorLog(CLASS_NAME, "Windows Version Check", ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Load the processes that needed to be terminated when EBB starts up 
        /// </summary>
        /// <param name="processList"></param>
        /// <returns></returns>
        private List<string> LoadKillProcesses(string processList)
        {
            string processName = "Load Processes To Terminate";

            List<string> terminateType = new List<string>();

            try
            {
                // Splits only on Environment.NewLine, then drops blank lines and the header line
                // and trims the rest; "--[Terminate_Process_List]--\r\n a.exe \r\n\r\n" gives the
                // single entry "a.exe".
                string[] splitProcessList = processList.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                //first level tags
                foreach (string tag in splitProcessList)
                {
                    if (tag.Trim() != "--[Terminate_Process_List]--")
                    {
                        if (tag.Trim().Length > 0)
                        {
                            terminateType.Add(tag.Trim());
                        }
                    }
                }
                return terminateType;
            }
            catch (Exception ex)
            {
                // A null list or any other failure returns whatever was gathered so far, usually
                // an empty list.
                ErrorLog.RecordError(CLASS_NAME, processName, ex.Message,false);
                return terminateType;
            }
        }

       
        /// <summary>
        /// Public entry point; the same as calling InitializeSystem.
        /// </summary>
        public void StartEBB()
        {
            InitializeSystem();
        }

        private void RunEBBUpdate()
        {
            FilesPaths pFilesPaths = new FilesPaths();
            // The updater must exist in the application folder; without it the process shows a
            // message and exits with code 0.
            if (pFilesPaths.doesFileExist(pFilesPaths.EBBAppPath + pFilesPaths.EBBUpdateFile))
            {
                System.Diagnostics.Process proc = System.Diagnostics.Process.Start(pFilesPaths.EBBAppPath + pFilesPaths.EBBUpdateFile);
                proc.StartInfo.Verb = "runas";
                if (!proc.HasExited) proc.WaitForInputIdle();
                // Blocks until the updater exits, so start-up continues only after it has
                // finished.
                proc.WaitForExit();
            }
            else
            {
                Splash.HideSplash();
                System.Windows.Forms.MessageBox.Show("DorreLia is not installed properly.  Please reinstall or replair the application.");
                System.Environment.Exit(0);
            }
        }

        private void getExamsForRecovery()
        {
            pRecovery = new Recovery();
            // Fills the recovery fields only when Recovery reports exams; otherwise they keep
            // their defaults.
            if (pRecovery.isExamsToRecover)
            {
                recoveryExamsAvailable = pRecovery.isExamsToRecover;
                examsToRecover = pRecovery.getListOfRecoverExams();
            }
        }
        /// <summary>
        /// Returns the text between the first FirstString and the next LastString after it, or ""
        /// on failure: Between("a[b]c", "[", "]") gives "b". If LastString is missing, the negative
        /// length throws and is caught. If FirstString is missing, IndexOf's -1 plus its length
        /// moves the start near the beginning, so Between("ab]c", "[", "]") gives "ab".
        /// </summary>
        public string Between(string Text, string FirstString, string LastString)
        {
            string STR = Text;
            string FirstString_Renamed = FirstString;
            string LastString_Renamed = LastString;
            string FinalString = "";
            try
            {
                int Pos1 = STR.IndexOf(FirstString) + FirstString.Length;
                int Pos2 = STR.IndexOf(LastString, Pos1);
                FinalString = STR.Substring(Pos1, Pos2 - Pos1);
            }
            catch
            {
            }
            return FinalString;
        }
    }
}
