/*
 * Chooses a removable disk for the periodic save, preferring the drive named at construction. Each
 * read of USBAvailable scans the disks. A lone disk is taken as is. With several, the named drive
 * is used if it is present and has free space; otherwise the disk with the most free space is
 * used. The pick is kept for USBDrive, which is null until USBAvailable first returns true.
 */
using System;

namespace DorreLia.Utilities.USB
{
    class USBThirtyMinuteSave
    {
        private UsbDisk pUSBDriveToSave = null;
        /// <summary>
        /// An empty string means there is no preferred drive, and the selection goes straight to
        /// the largest-free-space search.
        /// </summary>
        String selectedExternalSaveDrive = "";
        

        public USBThirtyMinuteSave(String selectedExternalSaveDrive)
        {
            this.selectedExternalSaveDrive = selectedExternalSaveDrive;
        }

        private void DoStateChanged(UsbStateChangedEventArgs e)
        {
        }

        

        public Boolean USBAvailable
        {
            get
            {
                return isUSBAvailable();
            }
        }
        public String USBDrive
        {
            get
            {
                return pUSBDriveToSave.Name;
            }
        }

        private UsbDisk setUSBDrive(String USBDrive, UsbDiskCollection disks)
        {
            UsbDisk usbDrive = null;

            foreach (UsbDisk d in disks)
            {
                // The name must match UsbDisk.Name exactly. A matching disk with zero free space
                // is treated as absent, so the caller falls back to the largest free drive.
                if (d.Name == USBDrive)
                {
                    if (d.FreeSpace != 0)
                    {
                        usbDrive = d;
                    }
                }
            }
            return usbDrive;
        }


        /// <summary>
        /// The strict comparison keeps the first of two equally free drives and never picks a full
        /// one, because the running largest starts at 0.
        /// </summary>
        private UsbDisk getLargestFreeSpaceDrive(UsbDiskCollection disks)
        {
            UInt64 largestUsb = 0;
            UsbDisk largestUSBDrive = null;

            foreach (UsbDisk d in disks)
            {
                if (d.FreeSpace > largestUsb)
                {
                    largestUsb = d.FreeSpace;
                    largestUSBDrive = d;
                }
            }
            return largestUSBDrive;
        }


        private Boolean isUSBAvailable()
        {
            UsbDisk tempUsbDrive = null;
            UsbManager usbManager = new UsbManager();
            UsbDiskCollection disks = usbManager.GetAvailableDisks();

            // A single connected disk wins even if it is not the preferred drive. It is rejected
            // below only when its free space is 0.
            if (disks.Count == 1)
            {
                tempUsbDrive = disks[0];
            }   
            else
            {
                if (selectedExternalSaveDrive != "")
                {
                    tempUsbDrive = setUSBDrive(selectedExternalSaveDrive, disks);
                }
                // Also reached when the preferred drive is missing or full. Returns null when
                // there are no disks, which makes the result false.
                if (tempUsbDrive == null)
                {
                    tempUsbDrive = getLargestFreeSpaceDrive(disks);
                }
            }
           
            
            if (tempUsbDrive != null)
            {
                if (tempUsbDrive.FreeSpace != 0)
                {
                    pUSBDriveToSave = tempUsbDrive;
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
    }

}
