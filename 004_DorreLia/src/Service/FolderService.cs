/*
 * Sets the shared static Folders paths from the executable's directory and the user's Documents
 * folder, then creates any that do not exist yet. It must run before the settings services, which
 * build their file paths from Folders.
 */
using DorreLia.Models;
using System.IO;
using System.Windows.Forms;

namespace DorreLia.Service
{
    public class FolderService
    {
        public FolderService(bool isApi)
        {
            Folders.EBBApplication = Path.GetDirectoryName(Application.ExecutablePath);
            // For an executable in D:\Tools, the settings and exams folders become
            // D:\Tools\Settings and D:\Tools\Exams.
            Folders.EBBApplicationSettings = Path.GetDirectoryName(Application.ExecutablePath) + "\\Settings";
            Folders.EBBApplicationSettingsExams = Path.GetDirectoryName(Application.ExecutablePath) + "\\Exams";

            // With isApi, documents go in an EBB subfolder of the user's Documents folder;
            // otherwise the Documents folder itself is used.
            if (isApi)
            {
                Folders.Documents = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\EBB";
                
            }
            else
            {
                Folders.Documents = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }
            
            CreateFolders();
        }
        private void CreateFolders()
        {
            if (!Directory.Exists(Folders.EBBApplication))
            {
                Directory.CreateDirectory(Folders.EBBApplication);
            }

            if (!Directory.Exists(Folders.EBBApplicationSettings))
            {
                Directory.CreateDirectory(Folders.EBBApplicationSettings);
            }

            if (!Directory.Exists(Folders.Documents))
            {
                Directory.CreateDirectory(Folders.Documents);
            }

            if (!Directory.Exists(Folders.EBBApplicationSettingsExams))
            {
                Directory.CreateDirectory(Folders.EBBApplicationSettingsExams);
            }
        }
    }
}
