/*
 * Encrypts exam text with the school's decrypt key and writes it to disk. A final exam is written
 * twice, once under the application-settings exam folder and once under Documents. A backup is
 * written under Documents/Backup and the exam folder. A plain backup file can also be replaced by
 * an encrypted copy.
 */
using System;
using System.IO;
using DorreLia.Logic;
using DorreLia.Models;
using DorreLia.Service;

namespace DorreLia.Services
{
    public static class ExamEncryptionService
    {
        public static void EncryptFinalExam(string finalExam, string fileName)
        {
            var encryption = new Encryption(SessionSettings.SchoolSettings.DecryptKey);
            encryption.EncryptTextToFile(finalExam, Path.Combine(Folders.EBBApplicationSettingsExams, SessionSettings.ExamSettings.ExamFolder, fileName));
            // Only the Documents folder is created here, before the second write.
            Directory.CreateDirectory(Folders.Documents);
            encryption.EncryptTextToFile(finalExam, Path.Combine(Folders.Documents, fileName));
        }

        public static void EncryptBackupExam(string exam, string fileName)
        {
            var encryption = new Encryption(SessionSettings.SchoolSettings.DecryptKey);
            // The whole Backup/ExamFolder path is created first, so the write cannot fail because
            // a folder is missing.
            System.IO.Directory.CreateDirectory(Path.Combine(Folders.Documents, "Backup", SessionSettings.ExamSettings.ExamFolder));
            encryption.EncryptTextToFile(exam, Path.Combine(Folders.Documents, "Backup", SessionSettings.ExamSettings.ExamFolder, fileName));
        }

        public static void EncryptAndDeleteBackupFiles(string fileName)
        {
            try
            {

                // A missing file is skipped without any log entry.
                if (File.Exists(fileName))
                {
                    using (StreamReader sr = File.OpenText(fileName))
                    {
                        var examText = sr.ReadToEnd();

                        var encryption = new Encryption(SessionSettings.SchoolSettings.DecryptKey);
                        // The encrypted copy goes next to the source, with ".exm" replaced by
                        // ".enc". Replace changes every ".exm" in the path, including any in
                        // folder names.
                        encryption.EncryptTextToFile(examText, fileName.Replace(".exm", ".enc"));
                    }
                    // The delete runs only after the reader is disposed and the encrypted copy is
                    // written. If encryption throws, the catch runs instead and the original file
                    // stays.
                    File.Delete(fileName);
                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("AppSetting Service", "Unable to read file", "Critical Error: " + ex.Message);
            }
        }
    }
}
