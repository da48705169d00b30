/*
 * Picks a removable disk for the final save: the only connected disk if there is exactly one,
 * otherwise the disk with the most free space. Each read of USBAvailable rescans and stores the
 * pick. USBDrive should therefore be read only after USBAvailable returned true; before any pick
 * the field is null. A failed scan leaves an earlier pick in place.
 */
using System;

namespace DorreLia.Utilities.USB
{
    class USBFinalSave
    {
        private UsbDisk pUSBDriveToSave = null;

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

        private UsbDisk getLargestFreeSpaceDrive(UsbDiskCollection disks)
        {
            UInt64 largestUsb = 0;
            UsbDisk largestUSBDrive = null;

            // The strict comparison keeps the first of two equally free drives. Because the
            // running largest starts at 0, a drive with no free space is never chosen here, and an
            // empty collection returns null.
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

            // A single disk is taken whatever its space and is rejected below if FreeSpace is 0.
            // With no disks, the largest-free-space search returns null, so the result is false.
            if (disks.Count == 1)
            {
                tempUsbDrive = disks[0];
            }
            else
            {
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
