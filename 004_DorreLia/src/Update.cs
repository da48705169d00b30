/*
 * Start-up calls CheckForUpdate with the school's update location. That call goes to
 * CheckForUpdateFile, which builds a path to the Updates folder under the application start-up
 * path and reads the update file only while its local availability flag is true. ReadUpdateFile
 * then calls DownloadRequiredFiles with its file list only when isUpdateRequired returns true.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DorreLia
{
    public class Update
    {
        public void CheckForUpdate(string UploadFileLocation)
        {
            CheckForUpdateFile(UploadFileLocation);
        }

        private void CheckForUpdateFile(string UploadFileLocation)
        {
            bool IsFileAvailable = false;
            string TempFilePathLocation = Application.StartupPath + "\\Updates";
            if (IsFileAvailable)
            {
                ReadUpdateFile(TempFilePathLocation);
            }
        }

        private bool isUpdateRequired()
        {
            return false;
        }

        private void ReadUpdateFile(string FilePathName)
        {
            List<string> ListOfFiles = new List<string>
                {
                   "TEST"
                };
            if (isUpdateRequired())
            {
                //check to see if any files are required to be download before starting exam
                DownloadRequiredFiles(ListOfFiles);
            }
        }

        private void DownloadRequiredFiles(List<string> ListOfFiles)
        {
        }

        private void RecordUpdateInstalled()
        {

        }

        private void RestartEBB()
        {

        }
    }
}
