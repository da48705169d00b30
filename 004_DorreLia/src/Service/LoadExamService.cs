/*
 * Loads and saves the list of available exams as encrypted JSON in exams.enc inside
 * Folders.EBBApplicationSettings. This is a different file from the exams.enc that
 * ExamSettingService keeps under the Exams folder. OpenSettingsFile returns nothing and places its
 * result in SessionSettings.AvailableExams.
 */
using DorreLia.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace DorreLia.Service
{
    public class LoadExamService
    {
        public LoadExamService()
        {

        }

        public void OpenSettingsFile()
        {
            if (File.Exists(Path.Combine(Folders.EBBApplicationSettings, "exams.enc")))
            {
                try
                {
                    using (StreamReader sr = File.OpenText(Path.Combine(Folders.EBBApplicationSettings, "exams.enc")))
                    {
                        var s = sr.ReadToEnd();
                        Logic.Decryption decrypt = new Logic.Decryption("ENCRYPTION_PASSPHRASE_PLACEHOLDER");

                        var settings = JsonConvert.DeserializeObject<List<RemoteExam>>(decrypt.DecryptTextFromString(s));
                        // An empty list, like a missing or unreadable file, leaves
                        // SessionSettings.AvailableExams as it was instead of clearing it.
                        if (settings.Count > 0)
                        {
                            SessionSettings.AvailableExams = settings;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogService.WriteErrorLog("LoadExamService", "Unable to read file", "Critical Error: " + ex.Message);
                }
            }
        }

        public void SaveSettingsFile(List<RemoteExam> examSettings)
        {
            // Serialization and encryption happen outside the try, so only write failures are
            // caught and logged; the file is replaced whole.
            var encrypt = new Logic.Encryption("ENCRYPTION_PASSPHRASE_PLACEHOLDER");
            var memString = encrypt.EncryptTextToMemory(JsonConvert.SerializeObject(examSettings));

            try
            {
                using (StreamWriter sw = File.CreateText(Path.Combine(Folders.EBBApplicationSettings, "exams.enc")))
                {
                    sw.WriteLine(memString);
                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("LoadExamService", "Unable to write file", "Critical Error: " + ex.Message);
            }
        }

    }
}
