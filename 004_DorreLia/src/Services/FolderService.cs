/*
 * Works out the per-user folder paths the app uses and stores them in the static Folders class so
 * other services can build file paths. The constructor asks NSFileManager for the user's
 * Application Support and Autosave folders and derives the EBB, Settings and Exams paths below
 * Application Support. It then creates the three EBB folders. The Documents path is set later in a
 * separate call, because it depends on school settings.
 */
using System.IO;
using System.Linq;
using DorreLia.Models;
using Foundation;

namespace DorreLia.Services
{
    public class FolderService
    {
        /// <summary>
        /// Must run before services such as AppSettingsService or ErrorLogService use Folders
        /// paths, since they read them without checking.
        /// </summary>
        public FolderService()
        {
            //Get ApplicationSupport folder from the OS
            //usage: ~/Library/Application Support/EBB/


            NSFileManager fileManager = NSFileManager.DefaultManager;
            //Return full Path
            Folders.ApplicationSupport = fileManager.GetUrls(NSSearchPathDirectory.ApplicationSupportDirectory,
                                                               NSSearchPathDomain.User).FirstOrDefault().Path;

            // Each derived path adds a fixed suffix to the Application Support path with "/"
            // separators.
            Folders.EBBApplication = fileManager.GetUrls(NSSearchPathDirectory.ApplicationSupportDirectory,
                                                               NSSearchPathDomain.User).FirstOrDefault().Path + @"/EBB";
            //usage: ~/Library/Application Support/EBB/Settings
            //Return full Path
            Folders.EBBApplicationSettings = fileManager.GetUrls(NSSearchPathDirectory.ApplicationSupportDirectory,
                                                               NSSearchPathDomain.User).FirstOrDefault().Path + @"/EBB/Settings";
            // The exams folder sits beside Settings, at Application Support/EBB/Exams, and not
            // inside Settings.
            Folders.EBBApplicationSettingsExams = fileManager.GetUrls(NSSearchPathDirectory.ApplicationSupportDirectory,
                                   NSSearchPathDomain.User).FirstOrDefault().Path + @"/EBB/Exams";
            //Return full Path
            Folders.AutoSave = fileManager.GetUrls(NSSearchPathDirectory.AutosavedInformationDirectory,
                                                               NSSearchPathDomain.User).FirstOrDefault().Path;



            // Called last, because it reads the paths set above.
            CreateFolders();
        }

        /// <summary>
        /// Only the three EBB folders are created; ApplicationSupport and AutoSave are assumed to
        /// exist already. CreateDirectory also creates any missing parent folders.
        /// </summary>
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
            if (!Directory.Exists(Folders.EBBApplicationSettingsExams))
            {
                Directory.CreateDirectory(Folders.EBBApplicationSettingsExams);
            }
        }

        /// <summary>
        /// Only computes Folders.Documents; it creates no directory. SessionSettings.SchoolSettings
        /// must be loaded first. With SaveExamFolder "Exams" and SaveExamSubFolder "Spring" the
        /// path is &lt;Documents&gt;/Exams/Spring. A rooted subfolder value would make Path.Combine
        /// drop the parts before it.
        /// </summary>
        public void CreateDocumentFolders()
        {
            NSFileManager fileManager = NSFileManager.DefaultManager;
            // usage: ~/Documents/

            // Combine and make sure the "/" are in the right position
            Folders.Documents = Path.Combine(fileManager.GetUrls(NSSearchPathDirectory.DocumentDirectory,
                                                           NSSearchPathDomain.User).FirstOrDefault().Path, SessionSettings.SchoolSettings.SaveExamFolder, SessionSettings.SchoolSettings.SaveExamSubFolder);




        }
    }
}
