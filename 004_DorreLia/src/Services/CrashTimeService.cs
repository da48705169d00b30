/*
 * Keeps an encrypted, append-only text log of crash restarts and added screens in the current
 * exam's folder.
 */
using System;
using System.IO;
using DorreLia.Logic;
using DorreLia.Models;
using DorreLia.Service;

namespace DorreLia.Services
{
    public static class CrashTimeService
    {
        /// <summary>
        /// Returns the decrypted log text, or an empty string when the file is missing or cannot be
        /// read or decrypted.
        /// </summary>
        public static string GetCrashReport()
        {
            string coverText = string.Empty;

            if (File.Exists(Path.Combine(Folders.EBBApplicationSettingsExams, SessionSettings.ExamSettings.ExamFolder, "crash.enc")))
			{	
                try
                {
                    using (StreamReader file = File.OpenText(Path.Combine(Folders.EBBApplicationSettingsExams, SessionSettings.ExamSettings.ExamFolder, "crash.enc")))
                    {
                        string text = file.ReadToEnd();
                        // The same fixed key string must be used here and by both writers, or
                        // earlier entries cannot be read back.
                        Decryption decrypt = new Decryption("CRASH_REPORT_KEY_PLACEHOLDER");
                        coverText = decrypt.DecryptTextFromString(text);
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogService.WriteErrorLog("CrashTimeService", "Unable to read file", "Critical Error: " + ex.Message);
                }
			}
            return coverText;
        }

        public static void SaveCrashReport(DateTime lastBackup)
        {
            // The crash is also kept in memory in the session's CrashTimes list, even if the file
            // write below fails.
            SessionSettings.ExamSettings.CrashTimes.Add(new CrashTimes(lastBackup, DateTime.Now));

            // The existing log is read before File.CreateText truncates the file, so the whole
            // text is re-encrypted with the new line appended.
            string text = GetCrashReport()
                         + "Approx. Crash: " + lastBackup.ToShortDateString() + "  " + lastBackup.ToShortTimeString() + "     Restart Time: " + DateTime.Now.ToShortDateString() + "  " + DateTime.Now.ToShortTimeString()
                         + Environment.NewLine;

            Encryption encrypt = new Encryption("CRASH_REPORT_KEY_PLACEHOLDER");
            string encryptText = encrypt.EncryptTextToMemory(text);

            try
            {
                using (StreamWriter file = File.CreateText(Path.Combine(Folders.EBBApplicationSettingsExams, SessionSettings.ExamSettings.ExamFolder, "crash.enc")))
                {
                    file.WriteLine(encryptText);
                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("SaveCrashReport", "Unable to write file", "Critical Error: " + ex.Message);
            }
        }

        public static void SaveCheatReport(DateTime timeScreenAdded)
        {
            // Only the first added screen in a session is logged.
            if (SessionSettings.ScreenAdded) return;
            // As in SaveCrashReport, old entries are read first so that overwriting the file keeps
            // them.
            string text = GetCrashReport()
                         + "Screen ADDED : " + timeScreenAdded.ToShortDateString() + "  " + timeScreenAdded.ToShortTimeString()
                         + Environment.NewLine;

            Encryption encrypt = new Encryption("CRASH_REPORT_KEY_PLACEHOLDER");
            string encryptText = encrypt.EncryptTextToMemory(text);

            try
            {
                using (StreamWriter file = File.CreateText(Path.Combine(Folders.EBBApplicationSettingsExams, SessionSettings.ExamSettings.ExamFolder, "crash.enc")))
                {
                    file.WriteLine(encryptText);
                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("SaveCrashReport", "Unable to write file", "Critical Error: " + ex.Message);
            }

            // The flag is set even when the write failed, so no retry happens later in the
            // session.
            SessionSettings.ScreenAdded = true;
        }
    }
}
