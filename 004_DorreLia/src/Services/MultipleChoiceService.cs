/*
 * Restores saved multiple-choice answers from a backup file whose path is built from the current
 * exam's folder and backup name with a -mchoice.exm suffix. It returns null when that file does
 * not exist; otherwise it decrypts the text when the school settings call for encrypted backups
 * and deserializes it as JSON. Read, decryption and parse errors are not caught here.
 */
using DorreLia.Logic;
using DorreLia.Models;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;

namespace DorreLia.Services
{
    public static class MultipleChoiceService
    {
        public static List<MultipleChoice> RecoverMultipleChoice()
        {
            string pFileName = Path.Combine(Folders.EBBApplicationSettingsExams, SessionSettings.ExamSettings.ExamFolder, SessionSettings.ExamSettings.BackupFileName + "-mchoice." + "exm");
            if (!File.Exists(pFileName))
            {
                return null;
            }
            List<MultipleChoice> multipleChoiceBackup = new List<MultipleChoice>();

            using (StreamReader file = File.OpenText(pFileName))
            {
                var raw = file.ReadToEnd();

                if (SessionSettings.SchoolSettings.EncryptBackups)
                {
                    var decrypt = new Decryption("ENCRYPTION_KEY_PLACEHOLDER");
                    raw = decrypt.DecryptTextFromString(raw);
                }
                multipleChoiceBackup = JsonConvert.DeserializeObject<List<MultipleChoice>>(raw);
            }

            return multipleChoiceBackup;

        }
    }
}
