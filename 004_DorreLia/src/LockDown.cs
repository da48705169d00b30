using System;
using System.Collections.Generic;
using System.Management;
using Microsoft.Win32;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.ServiceProcess;
using DorreLia.Devices;
using DorreLia.Utilities;
using System.IO;
using System.Runtime.InteropServices;

namespace DorreLia
{
    /// <summary>
    /// Applies and reverts machine-wide restrictions for an exam session. Most writes go to HKLM
    /// policy keys, so the process needs administrator rights for them to take effect.
    /// </summary>
    public class LockDown
    {
        private IntPtr myAppHandle;
        private bool AllowZoom = false;
        private int OSidentifier;
        private bool lockDownSuccessful;
        private bool unlockSuccessful;
        private bool isWindows8 = false;
        private WindowsRegistry pRegistry = new WindowsRegistry();
        private DisableWindowManagement windowManagement;
        private RegistryKey userHive, computerHive;
        public string threefingerslide = "0";
        public string fourfingerslide = "0";
        private List<string> pKillProcesses = new List<string>();
        [DllImport("user32.dll")]
        static extern bool SetActiveWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll")]
        internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        // SetWindowPosFlags
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_SHOWWINDOW = 0x0040;
        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

        [DllImport("user32.dll")]
        static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        public LockDown(int OS)
        {
            // The registry view matches the OS bitness so a 32-bit build still writes the 64-bit
            // hive that Windows itself reads on a 64-bit system.
            if (Environment.Is64BitOperatingSystem)
            {
                userHive = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64);
                computerHive = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            }
            else
            {
                userHive = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry32);
                computerHive = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            }

            OSidentifier = OS;
            windowManagement = new DisableWindowManagement();
            int majorVersion = Environment.OSVersion.Version.Major;
            int minorVersion = Environment.OSVersion.Version.Minor;
            // Captured once at construction; if the main form has no window yet, this handle is
            // zero and CheckWindowsActivate acts on a zero handle.
            myAppHandle = Process.GetCurrentProcess().MainWindowHandle;
            // Both major and minor must pass, so a version like 10.0 fails the minor test and
            // leaves isWindows8 false.
            if (majorVersion >= 6 && minorVersion >= 2)
            {
                isWindows8 = true;
            }
            else
            {
                isWindows8 = false;
            }
        }

        /// <summary>
        /// Call before ChangeMouseSettings so the user's touchpad gesture values are saved for
        /// UnlockComputer to write back. Read failures leave the defaults of "0".
        /// </summary>
        public void GetSystemSettings()
        {
            try
            {
                threefingerslide = ReadTouchPadRegistryValue("ThreeFingerSlideEnabled");
                fourfingerslide = ReadTouchPadRegistryValue("FourFingerSlideEnabled");
            }
            catch
            {
            }
        }

        public void hideTaskBar(bool hide)
        {
            if (hide)
            {
                windowManagement.DisableTaskBar();
            }
            else
            {
                windowManagement.EnableTaskBar();
            }
        }

        public void ChangeMouseSettings()
        {
            ChangeTouchPadRegistryValue("ThreeFingerSlideEnabled", 0);
            ChangeTouchPadRegistryValue("FourFingerSlideEnabled", 0);
        }

        /// <summary>
        /// Registry policies are written before any process is killed, so Explorer and the other
        /// programs stopped afterwards do not come back under the old settings.
        /// </summary>
        public bool LockDownComputer(List<string> pKillProcesses, bool allowZoom)
        {
            AllowZoom = allowZoom;
            // Clearing the clipboard keeps text copied before the exam from being pasted into it.
            Clipboard.Clear();
            
            disableWindowsUpdates();
            disableScreenSavers();
            removeItemsFromLogOffScreen();
            disableFastUserSwitching();
            disableRemoteConnections();

            disableTaskManager(true);
            writeDisableLock(true);
            stopUserAssistanceServices(true);
            // AutoRestartShell is set to 0 before stopProcesses kills Explorer; otherwise Winlogon
            // would relaunch the shell at once.
            stopExplorerFromRestarting(true);

            // Only this call passes true, so Explorer is killed at lockdown but left alone by
            // SecureDuringExam.
            stopProcesses(true, pKillProcesses, AllowZoom);
            stopServices();
            lockDownSuccessful = true;
            return true;
        }
        /// <summary>
        /// Meant for repeated calls during the exam: it kills any listed program that has started
        /// again, without touching Explorer.
        /// </summary>
        public void SecureDuringExam(List<string> pKillProcesses, bool allowZoom)
        {
            Clipboard.Clear();
            stopProcesses(false, pKillProcesses, allowZoom);

            stopServices();
        }

        /// <summary>
        /// Every setting is written back unconditionally, because the Changed checks always return
        /// true, whether or not lockdown ran.
        /// </summary>
        public bool UnlockComputer()
        {
            enableWindowsUpdates();
            enableScreenSavers();
            addItemsFromLogOffScreen();
            enableFastUserSwitching();
            enableRemoteConnections();

            disableTaskManager(false);
            writeDisableLock(false);
            stopUserAssistanceServices(false);

            // Convert.ToInt32 throws if a saved value is not numeric; the exception is not caught
            // in this method.
            ChangeTouchPadRegistryValue("ThreeFingerSlideEnabled", Convert.ToInt32(threefingerslide));
            ChangeTouchPadRegistryValue("FourFingerSlideEnabled", Convert.ToInt32(fourfingerslide));

            // Shell auto-restart is turned back on before Explorer is started, so the desktop
            // comes back and stays up.
            stopExplorerFromRestarting(false);
            StartExplorer();
            // Only AudioSrv is ever restarted, and only when Zoom was not allowed; the
            // remote-access services stopped at lockdown stay stopped.
            startServices();

            unlockSuccessful = true;
            return true;
        }

        public bool LockDownSuccessful { get { return lockDownSuccessful; } }

        public bool UnLockSuccessful { get { return unlockSuccessful; } }

        /// <summary>
        /// A second attached display counts even when it is mirrored or unused.
        /// </summary>
        public bool DetectDualMonitor { get { return (Screen.AllScreens.Length > 1); } }

        /// <summary>
        /// Check if VM application is running.
        /// </summary>
        public bool IsInsideVM { get { return isInsideVMCheck(); } }

        /// <summary>
        /// Set whether the Explorer shell restarts automatically when killed.
        /// True = no restart, False = restart
        /// </summary>
        public bool StopExplorerFromRestarting { set { stopExplorerFromRestarting(value); } }

        /// <summary>
        /// Check if OEM background is being used.
        /// </summary>
        public bool IsCustomBackGround { get { return isCustomBackGroud(); } }

        /// <summary>
        /// Check if a computer has a remote connection.
        /// </summary>
        public bool IsCurrentRemoteSession { get { return isRemoteCurrentionCurrent(); } }

        #region "Different Settings"

        private void disableWindowsUpdates()
        {
            if (isWindowsUpdatesEnabled()) writedWindowsUpdates(true);
        }

        private void disableScreenSavers()
        {
            if (isScreenSaversEnabled()) writeScreenSavers(true);
        }

        private void disableFastUserSwitching()
        {
            if (isFastUserSwitchingEnabled()) writeFastUserSwitching(true);
        }

        private void disableRemoteConnections()
        {
            if (isRemoteConnectionsEnabled()) writeRemoteConnections(true);
        }

        private void removeItemsFromLogOffScreen()
        {
            writeItemsFromLogOffScreen(true);
        }

        private void enableWindowsUpdates()
        {
            if (isWindowsUpdatesChanged()) writedWindowsUpdates(false);
        }

        private void enableScreenSavers()
        {
            if (isScreenSaversChanged()) writeScreenSavers(false);
        }

        private void enableFastUserSwitching()
        {
            if (isFastUserSwitchingChanged()) writeFastUserSwitching(false);
        }

        private void enableRemoteConnections()
        {
            if (isRemoteConnectionsChanged()) writeRemoteConnections(false);
        }

        private void addItemsFromLogOffScreen()
        {
            if (removeItemsFromLogOffScreenChanged()) writeItemsFromLogOffScreen(false);
        }

        #endregion

        #region "Changed Settings"

        private bool isWindowsUpdatesEnabled()
        {
            return true;
        }

        private bool isScreenSaversEnabled()
        {
            return true;
        }

        private bool isFastUserSwitchingEnabled()
        {
            return true;
        }

        private bool isRemoteConnectionsEnabled()
        {
            return true;
        }

        private bool isWindowsUpdatesChanged()
        {
            return true;
        }

        private bool isScreenSaversChanged()
        {
            return true;
        }

        private bool isFastUserSwitchingChanged()
        {
            return true;
        }

        private bool isRemoteConnectionsChanged()
        {
            return true;
        }

        private bool removeItemsFromLogOffScreenChanged()
        {
            return true;
        }

        #endregion

        #region "Settings"

        /// <summary>
        /// AutoRestartShell of 0 means Winlogon does not relaunch a killed shell; 1 restores the
        /// normal behavior.
        /// </summary>
        private void stopExplorerFromRestarting(bool stopExplorer)
        {
            int newValue = 0;
            if (!stopExplorer) newValue = 1;
            writeRegKeyForSetting(computerHive, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon", @"AutoRestartShell", newValue);
        }

        private void ChangeTouchPadRegistryValue(string key, int setValue)
        {
            try
            {
                writeRegKeyForSetting(userHive, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\PrecisionTouchPad", key, setValue);
            }
            catch { }
        }

        private string ReadTouchPadRegistryValue(string key)
        {
            try
            {
                return readRegistryValue(userHive, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\PrecisionTouchPad", key);
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// Putting "%1" in the IFEO Debugger value makes Windows launch the target image's own path
        /// in its place, which blocks Narrator and Magnify from starting. An empty string clears
        /// that redirection.
        /// </summary>
        public void stopUserAssistanceServices(bool stopAssistance)
        {
            string changedValue = @"%1"; //stop Assitance
            if (!stopAssistance) changedValue = "";

            // The IFEO subkey is created first when it is missing, so the Debugger value can be
            // written beneath it.
            if (!pRegistry.RegistryKeyExist(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Image File Execution Options", @"Narrator.exe")) pRegistry.WriteRegistryKey(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Image File Execution Options", @"Narrator.exe");
            writeRegKeyStringForSetting(computerHive, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Image File Execution Options\Narrator.exe", @"Debugger", changedValue);

            if (!pRegistry.RegistryKeyExist(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Image File Execution Options", @"Magnify.exe")) pRegistry.WriteRegistryKey(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Image File Execution Options", @"Magnify.exe");
            writeRegKeyStringForSetting(computerHive, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Image File Execution Options\Magnify.exe", @"Debugger", changedValue);
        }

        private void writeFastUserSwitching(bool disableFastUserSwitching)
        {
            int newValue = 0;
            if (disableFastUserSwitching) newValue = 1;

            writeRegKeyForSetting(computerHive, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System", @"HideFastUserSwitching", newValue);
        }

        private void disableTaskManager(bool disableTheTaskManager)
        {
            int newValue = 0;
            if (disableTheTaskManager) newValue = 1;
            writeRegKeyForSetting(userHive, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System", @"DisableTaskMgr", newValue);
        }

        private void writeScreenSavers(bool disableScreenSaver)
        {
            int newValue = 1;
            if (disableScreenSaver) newValue = 0;
            writeRegKeyForSetting(userHive, @"Control Panel\Desktop", @"ScreenSaveActive", newValue);
        }

        private void writedWindowsUpdates(bool disableAutoRestart)
        {
            int newValue = 0;
            if (disableAutoRestart) newValue = 1;
            writeRegKeyForSetting(computerHive, @"SOFTWARE\Policies\Microsoft\Windows\WindowsUpdate\AU", @"NoAutoRebootWithLoggedOnUsers", newValue);
        }

        /// <summary>
        /// The two values move in opposite directions: locking sets AllowMultipleTSSessions=0 and
        /// fDenyTSConnections=1, and unlocking sets them back to 1 and 0.
        /// </summary>
        private void writeRemoteConnections(bool disableRemoteConnections)
        {
            int changeValue = 1;
            int value2 = 0;

            if (disableRemoteConnections)
            {
                changeValue = 0;
                value2 = 1;
            }

            writeRegKeyForSetting(computerHive, @"SYSTEM\CurrentControlSet\Control\Terminal Server", @"AllowMultipleTSSessions", changeValue);
            writeRegKeyForSetting(computerHive, @"SYSTEM\CurrentControlSet\Control\Terminal Server", @"fDenyTSConnections", value2);
        }

        private void writeItemsFromLogOffScreen(bool disableLofOffScreens)
        {
            int newValue = 0;
            if (disableLofOffScreens) newValue = 1;
            writeRegKeyForSetting(userHive, @"Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", @"NoLogoff", newValue);
        }

        private void writeDisableLock(bool disableLock)
        {
            int newValue = 0;
            if (disableLock) newValue = 1;

            try
            {
                writeRegKeyForSetting(userHive, @"Software\Microsoft\Windows\CurrentVersion\Policies\System", @"DisableLockWorkstation", newValue);
                // DisableTaskMgr is also written by disableTaskManager. Both calls use the same
                // value, so the order between them does not matter.
                writeRegKeyForSetting(userHive, @"Software\Microsoft\Windows\CurrentVersion\Policies\System", @"DisableTaskMgr", newValue);
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError("LockDown", "Disable Locking", ex.Message, false);
            }
        }

        private void writeRegKeyForSetting(RegistryKey hive, string key, string handle, int value)
        {
            pRegistry.WriteDwordRegistry(hive, key, handle, value);
        }

        private void writeRegKeyStringForSetting(RegistryKey hive, string key, string handle, string value)
        {
            pRegistry.WriteStringRegistry(hive, key, handle, value, false);
        }

        /// <summary>
        /// The wrapper returns the string "ERROR" on failure; that case is mapped to "0" so callers
        /// always get a numeric string.
        /// </summary>
        private string readRegistryValue(RegistryKey hive, string subkey, string handle)
        {
            string sv = pRegistry.ReadRegistry(hive, subkey, handle, false);
            if (sv == "ERROR")
                return "0";
            else return sv;
        }

        private bool isRemoteCurrentionCurrent()
        {
            // Both branches return the same result, so the session name does not affect the
            // outcome.
            if (Environment.ExpandEnvironmentVariables("sessionname") != "Console")
            {
                return SystemInformation.TerminalServerSession;
            }
            else return SystemInformation.TerminalServerSession;
        }

        /// <summary>
        /// Names are process names without ".exe", as Process.GetProcessesByName expects. A name
        /// that matches nothing is simply skipped, and one failed kill does not stop the loop.
        /// </summary>
        private void stopProcesses(bool includeExplorer, List<string> pKillProcesses, bool allowZoom)
        {
            List<string> pProcesses = new List<string>();

            if (includeExplorer)
            {
                // StopExplorer waits for taskkill to exit, and the later killProcess("explorer")
                // catches any shell instance that is still running.
                StopExplorer();
                pProcesses.Add("explorer");
            }

            pProcesses.Add("winvnc");
            pProcesses.Add("g2mlauncher");
            pProcesses.Add("meeting");
            pProcesses.Add("G2comm");
            pProcesses.Add("mstsc");
            pProcesses.Add("aim");
            pProcesses.Add("YahooMessenger");
            pProcesses.Add("msnmsgr");
            pProcesses.Add("outlook");
            pProcesses.Add("googletalk");
            pProcesses.Add("skype");
            pProcesses.Add("Spotify");
            pProcesses.Add("Desktops");
            pProcesses.Add("hamachi-2-ui");
            pProcesses.Add("hamachi");
            pProcesses.Add("ieplorer");
            pProcesses.Add("firefox");
            pProcesses.Add("chrome");
            pProcesses.Add("winword");
            pProcesses.Add("excel");
            pProcesses.Add("Narrator");
            pProcesses.Add("winword.exe *32");
            pProcesses.Add("teamviewer");
            pProcesses.Add("trillian");
            pProcesses.Add("displayfusion");
            pProcesses.Add("pidgin");
            pProcesses.Add("utilman");
            pProcesses.Add("dropbox");
            pProcesses.Add("teams");
            pProcesses.Add("msedge");
            pProcesses.Add("remotepc");
            pProcesses.Add("SnagitEditor");
            
            // Zoom is left running only when the exam permits it. The same flag also keeps
            // AudioSrv running, since Zoom needs audio.
            if (!allowZoom)
                pProcesses.Add("zoom");

            if (pKillProcesses != null)
            {
                if (pKillProcesses.Count > 0)
                {
                    foreach (string pName in pKillProcesses)
                    {
                        // Blank entries are dropped; a null entry would throw here and stop the
                        // whole kill pass.
                        if (pName.Trim().Length > 0)
                        {
                            pProcesses.Add(pName);
                        } // end if
                    } // end foreach
                } // end if
            } // end if
            foreach (string pName in pProcesses)
            {
                try
                {
                    killProcess(pName);
                }
                catch { /*just incase they don't have one of the applications*/ }
            }
        }

        private void killProcess(string processName)
        {
            Process[] pProcesses = Process.GetProcessesByName(processName);
            foreach (Process pProcess in pProcesses)
            {
                // Kill the process
                pProcess.Kill();
            }
        }

        public void StartExplorer()
        {
            FilesPaths pFilePath = new FilesPaths();

            // A missing explorer.exe leaves the machine without a shell after unlock.
            if (pFilePath.doesFileExist(pFilePath.GetWindowsDirectory + "explorer.exe"))
            {
                Process.Start(Environment.SystemDirectory + @"\..\explorer.exe");
            }
        }
        public void StopExplorer()
        {
            try
            {
                ProcessStartInfo StartInfo = new ProcessStartInfo("taskkill", "/F /IM explorer.exe");
                StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                Process process = new Process();
                process.StartInfo = StartInfo;
                process.Start();
                process.WaitForExit();
            }
            catch { }
        }

        private void startServices()
        {
            List<string> pServices = new List<string>();

            if (!AllowZoom)
            {
                pServices.Add("AudioSrv");
            }

            foreach (string pName in pServices)
            {
                try
                {
                    if (doesServiceExist(pName))
                    {
                        startService(pName, 1000);
                    }
                }
                catch { /*ignore errors of trying to start a service that doesn't exist*/}
            }
        }
        private void stopServices()
        {
            List<string> pServices = new List<string>();

            pServices.Add("uvnc_service");
            pServices.Add("GoToMyPC");
            // The per-user service name carries a machine-specific suffix, so on other machines
            // this entry matches nothing and is skipped.
            pServices.Add("BcastDVRUserService_e136f");

            if (!AllowZoom)
            {
                pServices.Add("AudioSrv");
            }

            pServices.Add("WinVNC4");
            pServices.Add("WinVNC4");
            pServices.Add("TeamViewer Service");
            pServices.Add("TeamViewer7");

            foreach (string pName in pServices)
            {
                try
                {
                    stopService(pName, 1000);
                }
                catch { /*ignore errors of trying to stop a service that doesn't exist*/}
            }
        }

        private void startService(string serviceName, int timeoutMilliseconds)
        {
            System.ServiceProcess.ServiceController service = new ServiceController(serviceName);
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                service.Start();
                // The 1000 ms wait only limits how long this call blocks; on timeout the error is
                // logged and the service may still finish starting.
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError("ControlServices", "startService", ex.Message, false);
            }
        }

        private void stopService(string serviceName, int timeoutMilliseconds)
        {
            System.ServiceProcess.ServiceController service = new ServiceController(serviceName);
            try
            {
                // Only running services that accept a stop request are stopped, so nothing is
                // logged for services that are stopped or missing.
                if (isServiceRunning(serviceName))
                {
                    if (service.CanStop)
                    {
                        TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                        service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLog.RecordError("ControlServices", "stopService", ex.Message, false);
            }
        }

        private bool isServiceRunning(string serviceName)
        {
            ServiceController service = new ServiceController(serviceName);
            try
            {
                switch (service.Status)
                {
                    case ServiceControllerStatus.Running:
                        return true;
                    case ServiceControllerStatus.Stopped:
                        return false;
                    case ServiceControllerStatus.Paused:
                        return false;
                    case ServiceControllerStatus.StopPending:
                        return false;
                    case ServiceControllerStatus.StartPending:
                        return false;
                    default:
                        return false;
                }
            }
            catch { return false; }
        }

        private bool doesServiceExist(string serviceName)
        {
            System.ServiceProcess.ServiceController service = new ServiceController(serviceName);
            try
            {
                // Reading ServiceName throws when no such service is installed; the catch turns
                // that into false.
                if (service.ServiceName == serviceName)
                {
                    return true;
                }
                return false;
            }
            catch { return false; }
        }

        private bool isInsideVMCheck()
        {
            VirtualMachineDetection vmDetection = new VirtualMachineDetection();
            return vmDetection.VMRunning();
        }

        private bool isCustomBackGroud()
        {
            bool oembackground = false; //regedit
            bool useoembackground = false;//regedit
            bool logonuioembackground = false; //file
            bool logonuioembackground2 = false; //file

            try
            {
                oembackground = CheckForBackGroundKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Authentication\LogonUI\Background", "OEMBackground");
                useoembackground = CheckForBackGroundKey(@"SOFTWARE\Policies\Microsoft\Windows\System", "UseOEMBackground");
                logonuioembackground = File.Exists(@"C:\Windows\System32\oobe\backgroundDefault.jpg");
                logonuioembackground2 = File.Exists(@"C:\Windows\Sysnative\oobe\backgroundDefault.jpg");
            }
            catch
            { return false; }

            // Returns true only if a policy or registry flag enables an OEM background and either
            // the policy flag is set or the default logon image exists.
            if (useoembackground || logonuioembackground)
            {
                if (oembackground || useoembackground)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        private void WaitForProcess()
        {
            // The WMI process-start trace normally needs administrator rights. The watcher is not
            // stopped here, so it keeps killing matching processes until it is disposed.
            ManagementEventWatcher startWatch = new ManagementEventWatcher(new WqlEventQuery("SELECT * FROM Win32_ProcessStartTrace"));
            startWatch.EventArrived += new EventArrivedEventHandler(startWatch_EventArrived);
            startWatch.Start();
        }

        private void startWatch_EventArrived(object sender, EventArrivedEventArgs e)
        {
            string eventName = e.NewEvent.Properties["ProcessName"].Value.ToString();
            stopProcess(eventName);
        }

        private void stopProcess(string name)
        {
            // Kill processes
            try
            {
                // This is a lowercase prefix match against the event name with ".exe" removed. An
                // event name with capitals never matches, and a short name can kill unrelated
                // processes that share its prefix.
                List<Process> _tempProcesses = Process.GetProcesses().Where(x => x.ProcessName.ToLower().StartsWith(name.Replace(".exe", ""))).ToList();
                _tempProcesses.ForEach(x => x.Kill());
            }
            catch (Exception ex)
            {
                Debug.Write(ex);
            }
        }

        private IntPtr GetActiveWindowTitle()
        {
            IntPtr title = IntPtr.Zero;
            title = GetForegroundWindow();
            return title;
        }

        public void CheckWindowsActivate()
        {
            IntPtr foregroundWindow = GetActiveWindowTitle();
            if (myAppHandle != foregroundWindow)
            {
                // A nCmdShow of 3 is SW_SHOWMAXIMIZED. The window is then raised and pinned
                // topmost without being moved or resized.
                ShowWindow(myAppHandle, 3);
                SetActiveWindow(myAppHandle);
                SetWindowPos(myAppHandle, HWND_TOPMOST, 0, 0, 0, 0,
                    SWP_NOMOVE | SWP_NOSIZE | SWP_SHOWWINDOW);
            }
        }

        public bool CheckForBackGroundKey(string keyLocation, string key)
        {
            try
            {
                // A missing value or a non-numeric read throws in Convert and is reported as
                // false.
                int checkValue = Convert.ToInt32(pRegistry.ReadRegistry(computerHive, keyLocation, key, false));
                if (checkValue == 1)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }

}
