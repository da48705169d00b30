/*
 * Stores the local list of downloaded exams as encrypted JSON in exams.enc and supports removing
 * one exam by id. Removal loads the whole list, drops the match and saves the whole list back.
 * Reading returns an empty list when the file is missing, unreadable or empty. Errors are logged,
 * not thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DorreLia.Logic;
using DorreLia.Models;
using Newtonsoft.Json;

namespace DorreLia.Services
{
    public class LoadExamSettingsService
    {
        /// <summary>
        /// Single throws InvalidOperationException if no exam, or more than one, has this id.
        /// Nothing is saved in that case.
        /// </summary>
        public void RemoveExamFromList(int examId)
        {
            var exams = OpenSettingsFile();
            var myExam = exams.Single(r => r.ExamId == examId);
            exams.Remove(myExam);
            SaveSettingsFile(exams);
        }

        public List<RemoteExam> OpenSettingsFile()
        {
            if (File.Exists(Path.Combine(Folders.EBBApplicationSettings, "exams.enc")))
            {
                try
                {
                    using (StreamReader sr = File.OpenText(Path.Combine(Folders.EBBApplicationSettings, "exams.enc")))
                    {
                        string s = sr.ReadToEnd();
                        Decryption decrypt = new Decryption("ENCRYPTION_KEY_PLACEHOLDER");
                        List<RemoteExam> myList = JsonConvert.DeserializeObject<List<RemoteExam>>(decrypt.DecryptTextFromString(s));

                        // An empty stored list falls through to the new list returned at the end.
                        if (myList.Count > 0)
                        {

                            return myList;
                        }
                    }



                }
                catch (Exception e)
                {
                    // A file that decrypts to JSON null gives a null list; the Count check then
                    // throws, and that error ends up here too.
                    ErrorLogService.WriteErrorLog("LoadExamService", "Unable to read file", "Critical Error: " + e.Message);

                }
            }

            return new List<RemoteExam>();
        }

        public void SaveSettingsFile(List<RemoteExam> examSettings)
        {

            var jsonData = JsonConvert.SerializeObject(examSettings);
            Encryption encrypt = new Encryption("ENCRYPTION_KEY_PLACEHOLDER");
            var jsonDataEncrypted = encrypt.EncryptTextToMemory(jsonData);

            try
            {
                // CreateText replaces the whole file, so the list passed in becomes the complete
                // stored list.
                using (StreamWriter sw = File.CreateText(Path.Combine(Folders.EBBApplicationSettings, "exams.enc")))
                {
                    sw.WriteLine(jsonDataEncrypted);
                }

            }
            catch (Exception e)
            {
                ErrorLogService.WriteErrorLog("LoadExamService", "Unable to write file", "Critical Error: " + e.Message);
            }
        }

    }
}
