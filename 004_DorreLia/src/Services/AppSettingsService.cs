/*
 * Keeps the application settings in an encrypted JSON file, app.enc, in the settings folder.
 * Construction creates the file with default values if it is missing. Reads decrypt and
 * deserialize the file, while saves serialize, encrypt and overwrite it. Both use the same key so
 * the file can be read back. Read and write errors are logged and never thrown.
 */
using System;
using System.IO;
using DorreLia.Logic;
using DorreLia.Models;
using Newtonsoft.Json;

namespace DorreLia.Services
{
    public class AppSettingsService
    {
        public AppSettingsService()
        {
            // Folders.EBBApplicationSettings must already be set and the folder must exist, since
            // FolderService creates it. Otherwise the write fails and is only logged.
            doesFileExist();
        }

        private void doesFileExist()
        {
            //Check if Application settings file exists
            if (!File.Exists(Path.Combine(Folders.EBBApplicationSettings, "app.enc")))
            {
                AppSettings settings = new AppSettings();
                // A missing file is replaced by a serialized default AppSettings, so later reads
                // find a file.
                SaveApplicationSettingsFile(settings);
            }
        }

        /// <summary>
        /// Loads the stored settings but takes MacEBBVersion from the argument. Any failure gives a
        /// fresh default object.
        /// </summary>
        public DorreLia.Models.AppSettings OpenApplicationSettingsFile(DorreLia.Models.AppSettings newSettings)
        {

            try
            {
                using (StreamReader sr = File.OpenText(Path.Combine(Folders.EBBApplicationSettings, "app.enc")))
                {
                    string s = sr.ReadToEnd();
                    Decryption decrypt = new Decryption("ENCRYPTION_KEY_PLACEHOLDER");
                    DorreLia.Models.AppSettings temp = JsonConvert.DeserializeObject<DorreLia.Models.AppSettings>(decrypt.DecryptTextFromString(s));
                    // The version from the running app overrides whatever version was saved in the
                    // file.
                    temp.MacEBBVersion = newSettings.MacEBBVersion;
                    // Stored settings are used only when IsApi is true. Otherwise a new default is
                    // returned, and that default does not carry newSettings.MacEBBVersion.
                    if (temp.IsApi)
                    {
                        return temp;
                    }

                    return new DorreLia.Models.AppSettings();
                }

            }
            catch (Exception e)
            {
                ErrorLogService.WriteErrorLog("AppSetting Service", "Unable to read file", "Critical Error: " + e.Message);

            }

            return new DorreLia.Models.AppSettings();
        }

        public void SaveApplicationSettingsFile(DorreLia.Models.AppSettings appSettings)
        {

            var jsonData = JsonConvert.SerializeObject(appSettings);
            Encryption encrypt = new Encryption("ENCRYPTION_KEY_PLACEHOLDER");
            var jsonDataEncrypted = encrypt.EncryptTextToMemory(jsonData);

            try
            {
                // File.CreateText truncates any existing app.enc, so every save replaces the whole
                // file.
                using (StreamWriter sw = File.CreateText(Path.Combine(Folders.EBBApplicationSettings, "app.enc")))
                {
                    sw.WriteLine(jsonDataEncrypted);
                }

            }
            catch (Exception e)
            {
                ErrorLogService.WriteErrorLog("AppSetting Service", "Unable to write file", "Critical Error: " + e.Message);
            }

        }



    }
}
