/*
 * Keeps the application settings in an encrypted JSON file named app.enc inside
 * Folders.EBBApplicationSettings, which FolderService sets and creates. Constructing the service
 * writes a default AppSettings file if none exists, so a later open has a file to read. Opening
 * decrypts and deserializes the file, and saving serializes and encrypts it. File failures are
 * logged as non-critical errors instead of thrown.
 */
using DorreLia.Models;
using Newtonsoft.Json;
using System;
using System.IO;

namespace DorreLia.Service
{
    public class AppSettingsService
    {
        public AppSettingsService()
        {
            doesFileExist();
        }

        private void doesFileExist()
        {
            if (!File.Exists(Path.Combine(DorreLia.Models.Folders.EBBApplicationSettings, "app.enc")))
            {
                SaveApplicationSettingsFile(new AppSettings());
            }
        }

        public AppSettings OpenApplicationSettingsFile(string pcVersion)
        {
            // open encrypted 
            try
            {
                using (StreamReader sr = File.OpenText(Path.Combine(DorreLia.Models.Folders.EBBApplicationSettings, "app.enc")))
                {
                    var s = sr.ReadToEnd();
                    Logic.Decryption decrypt = new Logic.Decryption("ENCRYPTION_PASSPHRASE_PLACEHOLDER");

                    // PCEBBVersion is overwritten with the caller's value after loading, so the
                    // running version replaces whatever was stored.
                    var serverSettings = JsonConvert.DeserializeObject<AppSettings>(decrypt.DecryptTextFromString(s));
                    serverSettings.PCEBBVersion = pcVersion;

                    return serverSettings;
                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("AppSetting Service", "Unable to read file", "Critical Error: " + ex.Message);
            }
            // Any read, decrypt or parse failure yields a fresh default AppSettings, and pcVersion
            // is not applied to it.
            return new AppSettings();
        }

        public void SaveApplicationSettingsFile(AppSettings appSettings)
        {
            // Serialization and encryption run outside the try, so their exceptions reach the
            // caller; only the file write is guarded.
            var encrypt = new Logic.Encryption("ENCRYPTION_PASSPHRASE_PLACEHOLDER");
            var memString = encrypt.EncryptTextToMemory(JsonConvert.SerializeObject(appSettings));

            try
            {
                // File.CreateText replaces any existing app.enc, so each save rewrites the whole
                // file.
                using (StreamWriter sw = File.CreateText(Path.Combine(DorreLia.Models.Folders.EBBApplicationSettings, "app.enc")))
                {
                    sw.WriteLine(memString);
                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("AppSetting Service", "Unable to write file", "Critical Error: " + ex.Message);
            }
        }

    }
}
