/*
 * Holds one exam's settings, student details and counters, storing nearly every property as a
 * value under a per-exam registry subkey named by the exam id. The constructor fixes that id,
 * creating a fresh random one when none is given. It publishes the id in
 * GlobalApplicationSettings.gExamIdentifier, appends it to subKeyLocation and builds the
 * WindowsRegistry helper that every getter and setter then uses. A few properties keep a cached
 * copy in a field and read the registry only while that field holds its sentinel. Failed or
 * "ERROR" reads fall back to fixed defaults instead of throwing.
 */
using System;
using System.Collections.Generic;
using DorreLia.Service;
using DorreLia.Utilities;
using Microsoft.Win32;



namespace DorreLia
{
    /// <summary>
    /// Per-exam settings and student details, each property backed by a value under
    /// HKCU\Software\VeltaDor Data\Exams\&lt;exam id&gt;. Most getters read the registry on every
    /// call, so a value set elsewhere is seen at once.
    /// </summary>
    public class ExamInformation
    {
        /// <summary>
        /// Exam id string; it is also the last part of subKeyLocation, so it must be set before any
        /// registry access.
        /// </summary>
        private string pEBBExamID;
        public bool UseEmailAddress { get; set; } = false;
        public bool IsExamRecovery { get; set; } = false;
        public int ExamID { get; set; } = 0;
        public int ExamRecoveryCount { get; set; } = 0;
        public bool isSpellCheckActive { get; set; } = false;
        public string Passcode { get; set; } = "";

        /// <summary>
        /// Null until SetTakeHomeSettings runs; GetTimeInExam needs it set first, while
        /// AddTickToTakeHomeTimer skips the tick when it is null.
        /// </summary>
        private TakeHomeTimer pTakeHomeTimer;
        private WindowsRegistry pRegistry;

        /// <summary>
        /// Chains with the "empty" marker, so every parameterless construction generates and
        /// registers a brand-new exam id.
        /// </summary>
        public ExamInformation() : this("empty")
        {

        }
        /// <summary>
        /// Base path only; the constructor appends the exam id (a readonly field may still be
        /// assigned inside a constructor), so the path ends in Exams\12345678 for id 12345678.
        /// </summary>
        private readonly string subKeyLocation = @"Software\VeltaDor Data\Exams";
        public int MultiChoiceTab;
        public string finalExamName = "";
        private string pRemovableDriveLetter = "";
        private DateTime pExamStartTime = DateTime.MinValue;
        /// <summary>
        /// 99 marks "not loaded yet"; ExamType replaces it with the registry value on first read.
        /// </summary>
        private int pExamType = 99;
        /// <summary>
        /// 0 means not cached: WordLimit and CharacterLimit then read the registry on every get.
        /// </summary>
        private int wordLimit = 0;
        private int characterLimit = 0;
        private DateTime pExamEndTime = DateTime.MinValue;

        public ExamInformation(string pEBBExamID)
        {
            // Both "empty" and an empty string request a new id; any other string is taken as an
            // existing exam's id and used as given.
            if (pEBBExamID == "empty" || pEBBExamID == "")
            {
                this.pEBBExamID = CreateEBBExamID();
            }
            else
            {
                this.pEBBExamID = pEBBExamID;
            }

            // Published globally so code without this instance can find the current exam; the most
            // recently constructed ExamInformation wins.
            GlobalApplicationSettings.gExamIdentifier = this.pEBBExamID;
            subKeyLocation = subKeyLocation + "\\" + this.pEBBExamID;
            pRegistry = new WindowsRegistry(this.pEBBExamID);

            // Creates the parent Exams key when it is absent so later reads and writes under it
            // have a parent.
            if (!pRegistry.RegistryKeyExist(Registry.CurrentUser, "Software\\VeltaDor Data", "Exams"))
                pRegistry.WriteRegistryKey(Registry.CurrentUser, "Software\\VeltaDor Data", "Exams");
        }




        public int ExamType
        {
            get
            {
                // Sentinel check: once loaded or set, the cached value is returned without reading
                // the registry again.
                if (pExamType == 99)
                {
                    pExamType = GetExamType();
                }
                return pExamType;
            }
            set 
            {
                // Writes before caching, so the registry holds the same value the cache will
                // return.
                SetExamType(value);
                pExamType = value; 
            }
        }
        /// <summary>
        /// Each read advances the stored counter (see GetThirtyMinuteSaveNumber), so every access
        /// consumes one number.
        /// </summary>
        public string ThirtyMinuteSaveNumber
        {
            get { return GetThirtyMinuteSaveNumber(); }
        }

        public int NumberOfEssayQuestion
        {
            // Read without the flag, matching the write in SetNumberofEssayQuestions; missing or
            // non-numeric values come back as 0.
            get { return GetIntegerValue("EssayQuestions", false); }
            set { SetNumberofEssayQuestions(value); }
        }
        public int NumberOfMultiChoiceQuestion
        {
            get { return GetIntegerValue("MultiChoiceQuestions", false); }
            set { SetNumberofMultiChoiceQuestions(value); }
        }
        public bool IsSpellCheckEnable
        {
            get { return GetIsSpellCheckEnabled(); }
            set { SetIsSpellCheckEnabled(value); }
        }
        public System.DateTime BackUpTime
        {
            get { return GetLastBackupTime(); }
            set { SetLastBackupTime(value); }
        }
        public System.DateTime ExamStartTime
        {
            get {
                // A value that has been set is served from the field; before any set, each read
                // goes to the registry, and with nothing stored GetExamTime supplies the current
                // time, so two reads can differ.
                if (pExamStartTime != DateTime.MinValue)
                {
                    return pExamStartTime;
                }
                else{return Convert.ToDateTime(GetExamTime("Start"));} 
            }
            // DateTime.ToString formats with the current culture and Convert.ToDateTime parses
            // with it, so the stored text round-trips only under the same culture settings.
            set { pExamStartTime = value; SetExamTime(value, "Start"); }
        }
        public DateTime ExamEndTime
        {
            get {
                // Same cache-then-registry order as ExamStartTime, using the "End" value.
                if (pExamEndTime != DateTime.MinValue)
                {
                    return pExamEndTime;
                }
                else
                { return Convert.ToDateTime(GetExamTime("End")); } 
            }
            set { pExamEndTime = value; SetExamTime(value, "End"); }
        }
        public string StudentName
        {
            get { return GetStudentName(); }
            set { SetStudentName(value); }
        }
        public string StudentID
        {
            get { return GetStudentID(); }
            set { SetStudentID(value); }
        }
        public int WordLimit
        {
            // A cached 0 cannot be told apart from "not cached", so after setting 0 every get
            // still reads the registry, which then also returns 0.
            get { return wordLimit != 0 ? wordLimit : GetIntegerValue("wLimit", false); }
            set { SetWordLimit(value); wordLimit = value; }
        }
        public int CharacterLimit
        {
            get { return characterLimit != 0 ? characterLimit : GetIntegerValue("cLimit", false); }
            set { SetCharacterLimit(value); characterLimit = value; }
        }
        public string SemesterID
        {
            get { return GetSemesterID(); }
            set { SetSemesterID(value); }
        }
        public string TypeOfExam
        {
            get { return GetTypeOfExam(); }
            set { SetTypeOfExam(value); }
        }
        public bool AllCopyAndPaste
        {
            get { return GetAllowCopyExam(); }
            set { SetAllowCopyExam(value); }
        }
        public string FacultyName
        {
            get { return GetFacultyName(); }
            set { SetFacultyName(value); }
        }
        public string CourseName
        {
            get { return GetCourseName(); }
            set { SetCourseName(value); }
        }
        public string CourseID
        {
            get { return GetCourseID(); }
            set { SetCourseID(value); }
        }
        public string RemovableDriveLetter
        {
            get 
            {
                // Empty string is the not-loaded marker; any non-empty registry result is cached
                // for this object's lifetime, so later registry changes are not seen here.
                if (pRemovableDriveLetter == "")
                {
                    pRemovableDriveLetter = GetRemovableDriveLetter();
                }
                return pRemovableDriveLetter; 
            }
            set 
            {
                pRemovableDriveLetter = value;
                SetRemovableDriveLetter(value); 
            }
        }
        public string BackupFileName
        {
            get { return GetBackupFileName(); }
            set { SetBackupFileName(value); }
        }
        public string GetEBBExamID
        {
            get
            {
                if (pEBBExamID == null || pEBBExamID == "")
                {
                    CreateEBBExamID();
                }
                return pEBBExamID;
            }
        }
        public bool isExamFinished
        {
            get { return GetIsExamFinished(); }
            set { SetIsExamFinished(value); }
        }

        public string ExamPassword
        {
            get { return GetExamPassword(); }
            set { SetExamPassword(value); }
        }
        public int TakeHomeSaveCount
        {
            // The setter ignores the assigned value and adds one to the stored count: with 4
            // stored, any assignment stores 5.
            get { return GetIntegerValue("THCount", true); }
            set { SetTakeHomeSaveCount(); }
        }
        public string GetTimeInExam
        {
            // Throws NullReferenceException unless SetTakeHomeSettings has created the timer.
            get { return pTakeHomeTimer.GetTimeInExam; }
        }
        public string SetTimeInExam
        {
            // Write-only: stores the given text under TAKETT with the flag set; no member of this
            // class reads it back.
            set { setTimeInExam(value); }
        }
        public string ExamFile { get; set; } //API ONLY: Path to Downloaded Temp File
        public int UserId { get; set; } //API ONLY: User ID of Logged In User
        public bool AllowZoom { get; set; } //API ONLY: Determines if typing box should zoom
        public List<Models.MultipleChoiceQuestion> MultipleChoiceQuestions {get; set;} //API ONLY: Stores MC Data

        #region Registry Values

        /// <summary>
        /// Generates and registers a new id; see SetEBBExamID.
        /// </summary>
        private string CreateEBBExamID()
        {
            return SetEBBExamID();
        }

        public void SetTakeHomeSettings()
        {
            // Same as calling the three-argument overload with 0, 0, 0.
            SetTakeHomeSettings(0, 0, 0);
        }
        public void SetTakeHomeSettings(int hours, int minutes, int seconds)
        {
            // Replaces any existing timer, so time counted by the old one is no longer reachable
            // from this object.
            pTakeHomeTimer = new TakeHomeTimer(hours, minutes, seconds);
        }
        public void AddTickToTakeHomeTimer()
        {
            // Passes 1 to the timer's AddSecond setter on each call once a timer exists.
            if (pTakeHomeTimer != null)
                pTakeHomeTimer.AddSecond = 1;
        }
        private string GetRemovableDriveLetter()
        {
            return pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, "RemoveMediaSave", false);
        }
        private void SetRemovableDriveLetter(string pDriveLetter)
        {
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "RemoveMediaSave", pDriveLetter, false);
        }

        private string GetThirtyMinuteSaveNumber()
        {
            // The initial value is always replaced, either by the read or by "1" when the read
            // throws or returns "ERROR".
            string pThirtyMinTimer = "0";

            try
            {
                pThirtyMinTimer = pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, "THSaveNumber", false);
                if (pThirtyMinTimer == "ERROR") pThirtyMinTimer = "1";
            }
            catch 
            {
                pThirtyMinTimer = "1";            
            }
            // Stores the next number before returning the current one: with "3" stored it returns
            // "3" and leaves "4"; with nothing stored it returns "1" and leaves "2".
            SetThirtyMinuteSaveNumber(Convert.ToInt32(pThirtyMinTimer));
            return pThirtyMinTimer;
        }

        private void SetThirtyMinuteSaveNumber(int pTHSaveValue)
        {
            // The increment happens here, so callers pass the value they just read.
            pTHSaveValue++;
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "THSaveNumber", pTHSaveValue.ToString(), false);
        }

        private DateTime GetLastBackupTime()
        {
            DateTime pBackupTime;

            try
            {
                // A missing or unparsable backup time falls back to the current time, and that
                // fallback is not written back.
                pBackupTime = Convert.ToDateTime(pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, "BackupTime", false));
            }
            catch
            { pBackupTime = DateTime.Now; }

            return pBackupTime;
        }

        private void SetLastBackupTime(System.DateTime pBackupTime)
        {
            // Culture-dependent text, read back by GetLastBackupTime with Convert.ToDateTime.
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "BackupTime", pBackupTime.ToString(), false);
        }
        private void setTimeInExam(string pTimeInExam)
        {
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "TAKETT", pTimeInExam,true);
        }
        /// <summary>
        /// Shared integer reader: the flag must match the one used when the key was written, and
        /// any read or conversion failure gives 0.
        /// </summary>
        private int GetIntegerValue(string key, bool encrypted)
        {
            try
            {
                return Convert.ToInt32(pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, key, encrypted));
            }
            catch { return 0; }
        }
        private string GetExamTime(string key)
        {

            string pExamStartTime = pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, key, true);
            // An "ERROR" read is replaced by the current time as text so that the caller's
            // Convert.ToDateTime still parses it.
            if (pExamStartTime == "ERROR")
            {
                pExamStartTime = DateTime.Now.ToString();
            }
            return pExamStartTime;

        }
        private void SetExamTime(DateTime pExamTime, string key)
        {
            // Written with the flag set, matching the flag GetExamTime reads with.
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, key, pExamTime.ToString(), true);
        }
        private void SetNumberofEssayQuestions(int numberofEssay)
        {
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "EssayQuestions", numberofEssay.ToString(), false);
        }
        private void SetWordLimit(int numberofEssay)
        {
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "wLimit", numberofEssay.ToString(), false);
        }
        private void SetCharacterLimit(int numberofEssay)
        {
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "cLimit", numberofEssay.ToString(), false);
        }
        private void SetNumberofMultiChoiceQuestions(int numberofMultiChoice)
        {
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "MultiChoiceQuestions", numberofMultiChoice.ToString(), false);
        }

        private int GetExamType()
        {
            string retValue = pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, "ExamType", true);

            // The default of 1 equals ExamTypes.BLOCKED; it is used both when nothing is stored
            // and when the stored text is not numeric.
            if (retValue == "ERROR")
            {
                return 1;
            }
            else
            {
                //convert this retValue to integer and return the value
                if (SimulateIsNumeric.IsNumeric(retValue))
                {
                    return Convert.ToInt32(retValue);
                }
                else
                {
                    return 1;
                }
            }
        }

        /// <summary>
        /// Public, so callers can store a type without updating the ExamType cache; setting the
        /// property instead keeps the cache and the registry in step.
        /// </summary>
        public void SetExamType(int examType)
        {
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "ExamType", examType.ToString(), true);
        }
        private bool GetIsSpellCheckEnabled()
        {
            try
            {
                int retValue = 0;
                // Stored as "1" or "0"; only 1 means enabled, and a failed read or parse means
                // disabled.
                retValue = Convert.ToInt32(pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, "SpellCheck", true));
                if (retValue == 1)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        private void SetIsSpellCheckEnabled(bool isSpellCheck)
        {
            int retValue = 0;
            if (isSpellCheck)
            {
                retValue = 1;
            }
            else
            {
                retValue = 0;
            }
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "SpellCheck", retValue.ToString(), true);
        }

        private string GetStudentName()
        {
            // Uses the ReadRegistry overload with an extra argument, unlike the other getters; the
            // trailing false is passed through unchanged.
            return pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, "StudentName", true,false);
        }
        private void SetStudentName(string studentName)
        {
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "StudentName", studentName, true);
        }
        private string GetSemesterID()
        {
            return pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, "sID", true);
        }
        private void SetSemesterID(string semesterID)
        {
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "sID", semesterID, true);
        }
        private string GetTypeOfExam()
        {
            return pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, "eType", true);
        }
        private void SetTypeOfExam(string typeOfExam)
        {
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "eType", typeOfExam, true);
        }
        private bool GetAllowCopyExam()
        {
            // Only the exact text "1" enables copy and paste; a missing value or "0" disables it.
            if (pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, "cp", true) == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        private void SetAllowCopyExam(bool allowCopyPaste)
        {
            if (allowCopyPaste)
            {
                pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "cp", "1", true);
            }
            else
            {
                pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "cp", "0", true);
            }
        }
        private string GetStudentID()
        {
            return pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, "StudentID", true);
        }
        private void SetStudentID(string StudentID)
        {
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "StudentID", StudentID, true);
        }
        private string GetFacultyName()
        {
            return pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, "FacultyName", true);
        }
        private void SetFacultyName(string FacultyName)
        {
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "FacultyName", FacultyName, true);
        }
        private string GetCourseName()
        {
            return pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, "CourseName", true);
        }
        private void SetCourseName(string CourseName)
        {
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "CourseName", CourseName, true);
        }
        private string GetCourseID()
        {
            return pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, "CourseID", true);
        }
        private void SetCourseID(string CourseID)
        {
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "CourseID", CourseID, true);
        }
        private string GetBackupFileName()
        {
            return pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, "BackupFile", true);
        }
        private void SetBackupFileName(string backupFileName)
        {
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "BackupFile", backupFileName, true);
        }
        private bool GetIsExamFinished()
        {
            string pStatus = pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, "Status", true);
            // The setter stores bool.ToString ("True"/"False"), hence the lower-casing; an "ERROR"
            // read also counts as finished, so an exam with no readable Status reports as
            // finished.
            if (pStatus.ToLower() == "true" || pStatus.ToLower() == "error")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        private void SetIsExamFinished(bool examStatus)
        {
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "Status", examStatus.ToString(), true);
        }
        private string GetExamPassword()
        {
            try
            {
                return pRegistry.ReadRegistry(Registry.CurrentUser, subKeyLocation, "enterkey", true);
            }
            catch
            {
                // This fixed fallback is returned only when the read throws.
                return "EPASSWORDBB";
            }
        }

        private void SetExamPassword(string exampassword)
        {
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "enterkey", exampassword, true);
        }

        private void SetTakeHomeSaveCount()
        {
            // Read-modify-write of THCount: a missing or unreadable count starts from 0, so the
            // first increment stores 1.
            int pReturnValue = GetIntegerValue("THCount", true) + 1;
            pRegistry.WriteStringRegistry(Registry.CurrentUser, subKeyLocation, "THCount", pReturnValue.ToString(), true);
        }
        private string SetEBBExamID()
        {

            Random pRandom = new Random();
            // Uses its own registry helper because pRegistry is built only after the id is known.
            WindowsRegistry pWindowsRegistry = new WindowsRegistry();

            int pRandomNumber = 0;
            do
            {
                // Next's upper bound is exclusive, so ids run from 10000000 to 99999998 and always
                // have eight digits; the loop retries until no Exams subkey has that name.
                pRandomNumber = pRandom.Next(10000000, 99999999);

            } while (pWindowsRegistry.RegistryKeyExist(Registry.CurrentUser,
                 @"Software\VeltaDor Data\Exams", pRandomNumber.ToString()));

            // Creating the subkey at once reserves the id, so a later call will not pick the same
            // one.
            pWindowsRegistry.WriteRegistryKey(Registry.CurrentUser, @"Software\VeltaDor Data\Exams", pRandomNumber.ToString());

            return pRandomNumber.ToString();
        }

        #endregion


    }
}
