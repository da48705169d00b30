using System.IO;

namespace DorreLia.Utilities.USB
{
    /// <summary>
    /// A removable disk: its root name (such as "E:\") and free space in bytes.
    /// </summary>
    public class UsbDisk
    {
        public string Name { get; set; }
        public ulong FreeSpace { get; set; }
    }

    /// <summary>
    /// Lists the removable disks that are ready.
    /// </summary>
    public class UsbManager
    {
        public UsbDiskCollection GetAvailableDisks()
        {
            UsbDiskCollection disks = new UsbDiskCollection();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.DriveType == DriveType.Removable && drive.IsReady)
                    disks.Add(new UsbDisk { Name = drive.Name, FreeSpace = (ulong)drive.AvailableFreeSpace });
            }
            return disks;
        }
    }
}
