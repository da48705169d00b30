/*
 * Stores exam data as encrypted JSON under Folders.EBBApplicationSettingsExams. Each exam's
 * RemoteExam goes in exam.enc inside a subfolder named by the constructor argument, and the full
 * list goes in exams.enc at the root of that folder. Reads return a new empty object or list when
 * the file is missing or cannot be decrypted or parsed, and writes replace the whole file; both
 * log through ErrorLogService as non-critical. RemoveExamFromList chains the list reader and
 * writer into a read-modify-write of exams.enc.
 */
using DorreLia.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DorreLia.Service
{
    public class ExamSettingService
    {
        string _examFolder = "";
        
        public ExamSettingService()
        {

        }

        /// <summary>
        /// Creates the exam's subfolder up front, so that SaveSettingsFile can write exam.enc into
        /// it.
        /// </summary>
        public ExamSettingService(string examFolder)
        {
            _examFolder = examFolder;
            if (!Directory.Exists(Folders.EBBApplicationSettingsExams + "/" + _examFolder))
            {
                Directory.CreateDirectory(Folders.EBBApplicationSettingsExams + "/" + _examFolder);
            }
        }

        public RemoteExam OpenSettingsFile()
        {
            RemoteExam remoteExam = new RemoteExam();
            // A missing file is not treated as an error: the default RemoteExam is returned
            // without logging.
            if (File.Exists(Path.Combine(Folders.EBBApplicationSettingsExams, _examFolder + "/exam.enc")))
            {
                try
                {
                    using (StreamReader sr = File.OpenText(Path.Combine(Folders.EBBApplicationSettingsExams, _examFolder + "/exam.enc")))
                    {
                        var s = sr.ReadToEnd();
                        Logic.Decryption decrypt = new Logic.Decryption("ENCRYPTION_PASSPHRASE_PLACEHOLDER");

                        // If decryption or parsing throws, remoteExam keeps its default value, so
                        // callers get an empty RemoteExam rather than an exception.
                        remoteExam = JsonConvert.DeserializeObject<RemoteExam>(decrypt.DecryptTextFromString(s));
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogService.WriteErrorLog("ExamSettingsService", "Unable to read file", "Critical Error: " + ex.Message);
                }
            }
            return remoteExam;
        }

        public void SaveSettingsFile(RemoteExam examSettings)
        {
            // Serialization and encryption happen before the try, so their exceptions reach the
            // caller; only the file write is guarded.
            var encrypt = new Logic.Encryption("ENCRYPTION_PASSPHRASE_PLACEHOLDER");
            var memString = encrypt.EncryptTextToMemory(JsonConvert.SerializeObject(examSettings));

            try
            {
                using (StreamWriter sw = File.CreateText(Path.Combine(Folders.EBBApplicationSettingsExams, _examFolder + "/exam.enc")))
                {
                    sw.WriteLine(memString);
                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("ExamSettingsService", "Unable to write file", "Critical Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes the whole list and replaces exams.enc. It does not use _examFolder, so an
        /// instance made with either constructor can call it.
        /// </summary>
        public void SaveExamListFile(List<RemoteExam> examSettings)
        {
            var encrypt = new Logic.Encryption("ENCRYPTION_PASSPHRASE_PLACEHOLDER");
            var memString = encrypt.EncryptTextToMemory(JsonConvert.SerializeObject(examSettings));

            try
            {
                using (StreamWriter sw = File.CreateText(Path.Combine(Folders.EBBApplicationSettingsExams, "exams.enc")))
                {
                    sw.WriteLine(memString);
                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("ExamSettingsService", "Unable to write exams to file", "Critical Error: " + ex.Message);
            }
        }
        public void RemoveExamFromList(int examId)
        {
            var settings = OpenExamListFile();
            // Single throws InvalidOperationException when no exam or more than one exam has this
            // id. It throws before the save, so exams.enc is then left unchanged.
            var setting = settings.Single(r => r.ExamId == examId);
            // Removes the instance that Single returned, then the shortened list is saved over the
            // old file.
            settings.Remove(setting);
            SaveExamListFile(settings);
        }

        public List<RemoteExam> OpenExamListFile()
        {
            // A missing or unreadable file gives an empty list, so RemoveExamFromList then fails
            // in Single.
            List<RemoteExam> examSettings = new List<RemoteExam>();

            if (File.Exists(Path.Combine(Folders.EBBApplicationSettingsExams, "exams.enc")))
            {
                try
                {
                    using (StreamReader sr = File.OpenText(Path.Combine(Folders.EBBApplicationSettingsExams, "exams.enc")))
                    {
                        var s = sr.ReadToEnd();
                        Logic.Decryption decrypt = new Logic.Decryption("ENCRYPTION_PASSPHRASE_PLACEHOLDER");

                        examSettings = JsonConvert.DeserializeObject<List<RemoteExam>>(decrypt.DecryptTextFromString(s));
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogService.WriteErrorLog("ExamSettingsService", "Unable to read file", "Critical Error: " + ex.Message);
                }
            }
            return examSettings;
        }
    }
}
