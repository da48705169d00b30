/*
 * Reads and writes the exam's local backup files and appends to a multiple-choice change log. Each
 * entry point first makes sure the exam folder exists under the application-settings exams folder.
 * Essay and multiple-choice backups are encrypted with the school key only when EncryptBackups is
 * on, and the same setting decides whether reads are decrypted. Each save records the time in
 * LastBackup, which the timer checks to decide when the next backup is due.
 */
using System;
using System.IO;
using DorreLia.Logic;
using DorreLia.Models;
using Foundation;
using Newtonsoft.Json;

namespace DorreLia.Services
{
    public static class SaveBackupService
    {
        /// <summary>
        /// Returns the stored backup text, decrypted when EncryptBackups is on. If the file is
        /// missing or reading fails, it returns an empty string, and a failed read is logged.
        /// </summary>
        public static string OpenExamBackupFile(string fileName)
        {
            var examText = "";

            if (!Directory.Exists(Folders.EBBApplicationSettingsExams + "/" + SessionSettings.ExamSettings.ExamFolder))
            {
                Directory.CreateDirectory(Folders.EBBApplicationSettingsExams + "/" + SessionSettings.ExamSettings.ExamFolder);
            }

            // Existence is checked under EBBApplicationSettingsExams and the exam folder.
            if (File.Exists(Path.Combine(Folders.EBBApplicationSettingsExams, SessionSettings.ExamSettings.ExamFolder + "/" + fileName)))
            {
                try
                {

                    // The file is opened under Folders.ApplicationSupport.
                    using (StreamReader sr = File.OpenText(Path.Combine(Folders.ApplicationSupport, SessionSettings.ExamSettings.ExamFolder + "/" + fileName)))
                    {
                        var examtext = sr.ReadToEnd();

                        if (SessionSettings.SchoolSettings.EncryptBackups)
                        {
                            var decryption = new Decryption(SessionSettings.SchoolSettings.DecryptKey);
                            examText = decryption.DecryptTextFromString(examtext);
                        }
                        else
                        {
                            examText = examtext;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogService.WriteErrorLog("SaveBackupService", "Unable to read file", "Critical Error: " + ex.Message);
                }
            }

            return examText;
        }

        /// <summary>
        /// The NSData is turned into text with ToString, and that string is what gets encrypted or
        /// written.
        /// </summary>
        public static void SaveExamBackupFile(NSData examText, string fileName)
        {
            if (!Directory.Exists(Folders.EBBApplicationSettingsExams + "/" + SessionSettings.ExamSettings.ExamFolder))
            {
                Directory.CreateDirectory(Folders.EBBApplicationSettingsExams + "/" + SessionSettings.ExamSettings.ExamFolder);
            }

            string encryptedText = "";
            if (SessionSettings.SchoolSettings.EncryptBackups)
            {
                var encryption = new Encryption(SessionSettings.SchoolSettings.DecryptKey);
                encryptedText = encryption.EncryptTextToMemory(examText.ToString());
            }
            else
            {
                encryptedText = examText.ToString();
            }

            try
            {
                // File.CreateText replaces any earlier file of the same name. WriteLine adds a
                // trailing newline after the stored text.
                using (StreamWriter sw = File.CreateText(Path.Combine(Folders.EBBApplicationSettingsExams, fileName)))
                {
                    sw.WriteLine(encryptedText);

                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("SaveBackupService", "Unable to write file", "Critical Error: " + ex.Message);
            }

            // LastBackup is set after the try/catch, so a failed write still marks the backup as
            // done for the timer's 30-second check.
            SessionSettings.ExamSettings.LastBackup = DateTime.Now;
        }

        public static void SaveMultipleChoiceExamBackupFile(string examText, string fileName)
        {
            if (!Directory.Exists(Folders.EBBApplicationSettingsExams + "/" + SessionSettings.ExamSettings.ExamFolder))
            {
                Directory.CreateDirectory(Folders.EBBApplicationSettingsExams + "/" + SessionSettings.ExamSettings.ExamFolder);
            }

            string encryptedText = "";
            if (SessionSettings.SchoolSettings.EncryptBackups)
            {
                var encryption = new Encryption(SessionSettings.SchoolSettings.DecryptKey);
                encryptedText = encryption.EncryptTextToMemory(examText);
            }
            else
            {
                encryptedText = examText;
            }

            try
            {
                using (StreamWriter sw = File.CreateText(Path.Combine(Folders.EBBApplicationSettingsExams, fileName)))
                {
                    sw.WriteLine(encryptedText);

                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("SaveBackupService", "Unable to write file", "Critical Error: " + ex.Message);
            }

            SessionSettings.ExamSettings.LastBackup = DateTime.Now;
        }

        /// <summary>
        /// Appends one line per change to "&lt;BackupFileName&gt;-log-mchoice.exm". The
        /// StreamWriter's append flag creates the file on first use and never truncates it.
        /// </summary>
        public static void SaveMultipleChoiceKeyLog(ModifyTypes modifyType, string answer, string removedAnswer, string questionNumber)
        {
            if (!Directory.Exists(Folders.EBBApplicationSettingsExams + "/" + SessionSettings.ExamSettings.ExamFolder))
            {
                Directory.CreateDirectory(Folders.EBBApplicationSettingsExams + "/" + SessionSettings.ExamSettings.ExamFolder);
            }

            // The line is "type,question,answer,removed -- time". The timer calls this with the
            // answer "0", the current time as removedAnswer and an empty question number, which
            // gives "<type>,,0,<time> -- <time>".
            string modofied = ((int)modifyType).ToString() + "," + questionNumber + "," +  answer + "," + removedAnswer + " -- " + DateTime.Now.ToLongTimeString();

            try
            {
                using (var sw = new StreamWriter(SessionSettings.ExamSettings.BackupFileName + "-log-mchoice.exm", true))
                {
                    sw.WriteLine(modofied);
                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("SaveBackupService", "Unable to write multiple choice file", "Critical Error: " + ex.Message);
            }
        }

    }
}
