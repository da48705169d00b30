/*
 * Works out where a periodic encrypted exam save goes. The target is the USB drive picked by
 * USBThirtyMinuteSave, which prefers the exam's removable drive, under Exams\CourseID; otherwise
 * it is the application's Backups folder. filePathName creates that folder and records whether the
 * chosen path starts with a different letter than the removable drive. It then builds a file name
 * from the save number, student, course and current time. DriveLetter stays empty until the
 * USBDriveLetter getter has found a drive, and IsUSBDifferentThanExternal reads true until
 * TMSaveLocation has run.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace DorreLia.Utilities
{
    class ThirtyMinuteSave
    {
        DorreLia.Utilities.USB.USBThirtyMinuteSave usbSave;
        ExamInformation pExamInformation;
        string driverLetter = "";
        Boolean isUSBDifferentThanExternal = true;
        string justDriveLetter = "";

        public string DriveLetter
        {
            get
            {
                return justDriveLetter;
            }
        }
        public ThirtyMinuteSave(ExamInformation pExamInformation)
        {
            this.pExamInformation = pExamInformation;
            usbSave = new DorreLia.Utilities.USB.USBThirtyMinuteSave(pExamInformation.RemovableDriveLetter);
        }

        public string TMSaveLocation(String pSemester)
        {
            return filePathName(pSemester);
        }

        public Boolean IsUSBDifferentThanExternal
        {
            get
            {
                return isUSBDifferentThanExternal;
            }
        }

        public String USBDriveLetter
        {
            get
            {
                if (usbSave.USBAvailable)
                {
                    justDriveLetter = usbSave.USBDrive + @"\";
                    return usbSave.USBDrive + @"\Exams\" + pExamInformation.CourseID;
                }
                else
                {
                    return "";
                }
            }
        }


        private string filePathName(String pSemester)
        {
            FilesPaths pFilesPaths = new FilesPaths();

            

            // USBAvailable rescans the disks on every read, so the target can change from one save
            // to the next.
            if (usbSave.USBAvailable)
            {
                driverLetter = usbSave.USBDrive + @"\Exams\" + pExamInformation.CourseID;
            }
            else
            {
                driverLetter = pFilesPaths.EBBAppPath + "Backups";
               
            }

            

             // Characters invalid in a path are stripped before the folder is created, so the
             // created folder and the returned path match.
             driverLetter = checkFilePath(driverLetter);
            pFilesPaths.CreateFolder(driverLetter);

            // Only the first character, the drive letter, is compared. For example, "E:\Exams\..."
            // against a removable drive "E:" gives false. The Backups fallback is compared the
            // same way, by the first letter of the application path.
            if (driverLetter.Length > 0 && pExamInformation.RemovableDriveLetter.Length > 0)
            {
                isUSBDifferentThanExternal = driverLetter[0] != pExamInformation.RemovableDriveLetter[0];
            }
            else
            {
                isUSBDifferentThanExternal = true;
            }

            // Produces a name such as TS-3-student--course--Mon-d-h-mm-ss.enc. checkFileName
            // removes any character not allowed in a file name, including ones inside the student
            // or course IDs.
            return driverLetter + @"\" + checkFileName("TS-" + pExamInformation.ThirtyMinuteSaveNumber + "-" + pExamInformation.StudentID + "--" + pExamInformation.CourseID + "--" + System.DateTime.Now.ToString("MMM-d-h-mm-ss") + ".enc");
            

        }

        private string checkFileName(string inputFilePath)
        {
            string invalidChars = new string(Path.GetInvalidFileNameChars());
            // The invalid characters form one regex character class. They are escaped so that
            // characters such as the backslash are matched literally.
            Regex fileName = new Regex(string.Format("[{0}]", Regex.Escape(invalidChars)));
            inputFilePath = fileName.Replace(inputFilePath, "");
            return inputFilePath;
        }

        private string checkFilePath(string inputFilePath)
        {
            string invalidChars = new string(Path.GetInvalidPathChars());
            Regex filePath = new Regex(string.Format("[{0}]", Regex.Escape(invalidChars)));
            inputFilePath = filePath.Replace(inputFilePath, "");
            return inputFilePath;
        }
    }
}
