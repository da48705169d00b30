/*
 * Stores exam settings as encrypted JSON in a file named exam.enc. OpenSettingsFile reads the copy
 * in the exams settings folder and returns a default RemoteExam when that file is missing or can't
 * be read or decrypted. SaveSettingsFile overwrites that copy. CloseExamSettingsFile writes the
 * settings into the exam's own subfolder and then deletes the top-level copy. File failures inside
 * the try blocks are logged, not thrown.
 */
using System;
using System.IO;
using DorreLia.Logic;
using DorreLia.Models;
using Newtonsoft.Json;

namespace DorreLia.Services
{
    public class ExamSettingService
    {
        public ExamSettingService()
        {
        }

        public RemoteExam OpenSettingsFile()
        {
            // Returned unchanged when the file is absent or when any step inside the try fails.
            RemoteExam remoteExam = new RemoteExam();

            if (File.Exists(Path.Combine(Folders.EBBApplicationSettingsExams, "exam.enc")))
            {
                try
                {
                    using (StreamReader file = File.OpenText(Path.Combine(Folders.EBBApplicationSettingsExams, "exam.enc")))
                    {
                        string raw = file.ReadToEnd();

                        var decrypt = new Decryption("ENCRYPTION_KEY_PLACEHOLDER");

                        remoteExam = JsonConvert.DeserializeObject<RemoteExam>(decrypt.DecryptTextFromString(raw));
                    }
                }
                catch (Exception e)
                {
                    ErrorLogService.WriteErrorLog("ExamSettingsService", "Unable to read file", "Critical Error: " + e.Message);
                }
            }

            return remoteExam;
        }

        public void SaveSettingsFile(RemoteExam examSettings)
        {
            var encrypt = new Encryption("ENCRYPTION_KEY_PLACEHOLDER");
            // Serialization and encryption run before the try, so an exception from either one
            // reaches the caller instead of the error log.
            string saveData = encrypt.EncryptTextToMemory(JsonConvert.SerializeObject(examSettings));

            try
            {
                using (StreamWriter file = File.CreateText(Path.Combine(Folders.EBBApplicationSettingsExams, "exam.enc")))
                {
                    file.WriteLine(saveData);
                }

            }
            catch (Exception e)
            {
                ErrorLogService.WriteErrorLog("ExamSettingsService", "Unable to write file", "Critical Error: " + e.Message);

            }
        }

        public void CloseExamSettingsFile(RemoteExam examSettings)
        {
            // create the file in the user's settings folder.
            var encrypt = new Encryption("ENCRYPTION_KEY_PLACEHOLDER");
            string saveData = encrypt.EncryptTextToMemory(JsonConvert.SerializeObject(examSettings));

            try
            {

                // File.CreateText does not create directories, so the ExamFolder subfolder must
                // already exist; otherwise the write fails and is logged.
                using (StreamWriter file = File.CreateText(Path.Combine(Folders.EBBApplicationSettingsExams, examSettings.ExamFolder, "exam.enc")))
                {
                    file.WriteLine(saveData);
                }

                // The top-level copy is deleted only after the write succeeds, because an
                // exception skips this line.
                File.Delete(Path.Combine(Folders.EBBApplicationSettingsExams, "exam.enc"));
            }
            catch (Exception e)
            {
                ErrorLogService.WriteErrorLog("ExamSettingsService", "Close exam setting file", "Critical Error: " + e.Message);
            }
        }


    }
}
