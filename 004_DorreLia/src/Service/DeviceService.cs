/*
 * Gathers facts about the local Windows machine. The constructor fills the OS version properties
 * from Environment.OSVersion and the manufacturer, model and BIOS version from WMI queries, and
 * GetIPAddress looks up an IPv4 address on demand. A WMI value that comes back null makes the
 * constructor throw, because each value is converted with ToString or cast directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Security.Principal;
using System.ServiceProcess;

namespace DorreLia.Service
{
    public class DeviceService
    {
        public int MajorVersion { get; set; }
        public int MinVersion { get; set; }
        public string OSVersionString { get; set; }
        public string BIOSVersion { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public static OperatingSystem OSVersion { get; }
        public DeviceService()
        {
            GetOSVersion();
            GetPCInformation();
        }

        /// <summary>
        /// Picks the drive whose root matches the root of the Windows system folder, for example
        /// "C:\" when the system folder is on C:, and reports its free space in megabytes; returns
        /// 0 if no drive matches.
        /// </summary>
        private double GetHardDriveFreeSpace()
        {
            DriveInfo[] allDrives = DriveInfo.GetDrives();
            for (int i = 0; i < allDrives.Length; i++)
            {
                if (allDrives[i].Name == Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.System)))
                {
                    return ConvertBytesToMegabytes(allDrives[i].TotalFreeSpace);
                }
            }
            return 0;
        }

        private double ConvertBytesToMegabytes(long bytes)
        {
            // Divides twice by 1024 in float: 5,368,709,120 bytes gives 5,242,880, then 5120
            // megabytes. Float keeps about seven significant digits, so large counts come back
            // rounded.
            return (bytes / 1024f) / 1024f;
        }

        private void GetOSVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            MajorVersion = os.Version.Major;
            MinVersion = os.Version.Minor;
            OSVersionString = os.VersionString;
        }

        private void GetPCInformation()
        {
            SelectQuery Sq = new SelectQuery("Select * from Win32_ComputerSystem");
            using (ManagementObjectSearcher objMOS = new ManagementObjectSearcher(Sq))
            {
                // If WMI returns several computer-system objects, each one overwrites Manufacturer
                // and Model, so the last one wins.
                foreach (ManagementObject objManagementObject in objMOS.Get())
                {
                    objManagementObject.Get();
                    Manufacturer = objManagementObject["Manufacturer"].ToString();
                    Model = objManagementObject["Model"].ToString() ;
                }
            }

            //Use ManagementClass lookup for Bios information
            //http://msdn.microsoft.com/en-us/library/ms186501.aspx
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher("SELECT * FROM Win32_BIOS");
            ManagementObjectCollection objMOC = objSearcher.Get();

            foreach (ManagementObject objMO in objMOC)
            {
                // BIOSVersion is a string array. With two or more entries the first two are
                // joined, so {"A","B","C"} becomes "A - B"; otherwise only the first entry is
                // kept.
                if (((string[])objMO["BIOSVersion"]).Length > 1)
                    BIOSVersion = ((string[])objMO["BIOSVersion"])[0] + " - " + ((string[])objMO["BIOSVersion"])[1];
                else
                    BIOSVersion = ((string[])objMO["BIOSVersion"])[0];
            }
        }

        /// <summary>
        /// Returns the first IPv4 address in the DNS entry for this host name, in the order the
        /// resolver lists them; with none it logs and returns an empty string, never null.
        /// </summary>
        public string GetIPAddress()
        {

            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            ErrorLogService.WriteErrorLog("Device Service", "IP Address", "No network adapters with an IPv4 address in the system!");
            return "";
        }
    }
}
