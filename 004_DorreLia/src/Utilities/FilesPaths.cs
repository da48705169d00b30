using DorreLia.Models;
using System;
using System.IO;
using System.Windows.Forms;

namespace DorreLia.Utilities
{
    /// <summary>
    /// The program's file names and folders. EBBAppPath is Folders.EBBApplication (set by
    /// FolderService) with a trailing separator, so callers append names to it directly.
    /// </summary>
    public class FilesPaths
    {
        public string EBBAppPath
        {
            get { return (Folders.EBBApplication ?? Path.GetDirectoryName(Application.ExecutablePath)) + "\\"; }
        }

        public string ClassesFileName { get { return "classes.txt"; } }

        public string EBBUpdateFile { get { return "EBBUpdate.exe"; } }

        public string EncrpytedExamsFile { get { return "Exams\\exams.enc"; } }

        public bool ClassListTextExists { get { return File.Exists(EBBAppPath + ClassesFileName); } }

        public string GetWindowsDirectory
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\"; }
        }

        public void CreateFolder(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        public DriveInfo[] GetDrives()
        {
            return DriveInfo.GetDrives();
        }

        /// <summary>
        /// The school's save folder and semester subfolder under Documents, created when missing.
        /// </summary>
        public string GetMyExamsSemesterFolder(string saveExamFolder, string saveExamSubFolder)
        {
            string folder = Path.Combine(Folders.Documents ?? Environment.GetFolderPath(Environment.SpecialFolder.Personal), saveExamFolder ?? "", saveExamSubFolder ?? "");
            CreateFolder(folder);
            return folder + "\\";
        }

        public bool IsDriveWritable(string path)
        {
            return IsPermissionToWrite(path);
        }

        /// <summary>
        /// Writes and deletes a probe file; false when the folder refuses it.
        /// </summary>
        public bool IsPermissionToWrite(string path)
        {
            try
            {
                string probe = Path.Combine(path, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(probe, "");
                File.Delete(probe);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public string ReadFile(string path)
        {
            return File.ReadAllText(path);
        }

        public void WriteFile(string path, string text)
        {
            File.WriteAllText(path, text);
        }

        /// <summary>
        /// An empty download leaves the class list already on disk as it was.
        /// </summary>
        public void WriteFileClasses(string path, string classList)
        {
            if (!string.IsNullOrEmpty(classList))
                File.WriteAllText(path, classList);
        }

        public bool doesFileExist(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// At least 100 MB free on the drive that holds the path.
        /// </summary>
        public bool isThereEnoughDiskSpace(string path)
        {
            try
            {
                return new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path))).AvailableFreeSpace > 100L * 1024 * 1024;
            }
            catch
            {
                return false;
            }
        }
    }
}
