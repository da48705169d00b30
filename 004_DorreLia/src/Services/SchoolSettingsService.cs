/*
 * Loads the school's settings into the session from the server or from the encrypted file
 * current.enc, and saves them there. A download that yields a named school is written to
 * current.enc and then installed in SessionSettings. At startup, OpenCurrentExamSettingsFile can
 * restore the saved copy the same way. Read or write failures set IsError and are logged.
 */
using System;
using System.IO;
using DorreLia.Logic;
using DorreLia.Models;
using DorreLia.Service;
using Newtonsoft.Json;

namespace DorreLia.Services
{
    public class SchoolSettingsService
    {
        /// <summary>
        /// Once set by a failed read or write, the flag stays true for the life of this instance;
        /// nothing resets it.
        /// </summary>
        private bool isError = false;

        public bool IsError { get => isError; }

        public SchoolSettingsService()
        {
        }

        public Boolean SetSchoolSettings()
        {
                if (downloadNewSettings())
                {
                    return true;
                }

            return false;
        }

        private Boolean downloadNewSettings()
        {
            ApiRestCalls api = new ApiRestCalls();
            // Uses the stored school code, so SessionSettings.AppSettings must be loaded before
            // this call.
            SchoolSettings temp = api.GetSchoolSettings(SessionSettings.AppSettings.SchoolCode);

            if(temp == null)
            {
                return false;
            }

            try
            {
                // A reply with an empty SchoolName still returns true but changes neither the file
                // nor the session. A null SchoolName passes this test.
                if (temp.SchoolName != "")
                {
                    // The file is written before the session is updated. A write failure is caught
                    // inside SaveApplicationSettingsFile, which only sets isError, so the session
                    // is still updated and true is returned.
                    SaveApplicationSettingsFile(temp);
                    SessionSettings.SchoolSettingInitialized = true;
                    SessionSettings.SchoolSettings = temp;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }
        public void OpenCurrentExamSettingsFile()
        {

            // A missing file leaves the session unchanged and isError false.
            if (File.Exists(Path.Combine(Folders.EBBApplicationSettings, "current.enc")))
            {
                try
                {
                    using (StreamReader sr = File.OpenText(Path.Combine(Folders.EBBApplicationSettings, "current.enc")))
                    {
                        string s = sr.ReadToEnd();
                        Decryption decrypt = new Decryption("ENCRYPTION_KEY_PLACEHOLDER");
                        s = decrypt.DecryptTextFromString(s);
                        SchoolSettings x = JsonConvert.DeserializeObject<SchoolSettings>(s);
                        // Only a non-empty school name is installed into the session, matching the
                        // download path's check.
                        if (x.SchoolName != "")
                        {
                            SessionSettings.SchoolSettingInitialized = true;
                            SessionSettings.SchoolSettings = x;

                        }
                    }

                }
                catch (Exception e)
                {
                    isError = true;
                    ErrorLogService.WriteErrorLog("Startup", "Unable to read file", "Critical Error: " + e.Message);

                }
            }



        }
        /// <summary>
        /// Writes the school settings, encrypted, to current.enc, the same file
        /// OpenCurrentExamSettingsFile reads, replacing any earlier copy.
        /// </summary>
        public void SaveApplicationSettingsFile(SchoolSettings schoolSettings)
        {

            var jsonData = JsonConvert.SerializeObject(schoolSettings);
            Encryption encrypt = new Encryption("ENCRYPTION_KEY_PLACEHOLDER");
            var jsonDataEncrypted = encrypt.EncryptTextToMemory(jsonData);

            try
            {
                using (StreamWriter sw = File.CreateText(Path.Combine(Folders.EBBApplicationSettings, "current.enc")))
                {
                    sw.WriteLine(jsonDataEncrypted);
                }

            }
            catch (Exception e)
            {
                isError = true;
                ErrorLogService.WriteErrorLog("ApplicationSettingsService", "Unable to write file", "Critical Error: " + e.Message);
            }

        }
    }
}
