using System;
using System.Collections.Generic;

namespace DorreLia.Models
{
    /// <summary>
    /// One exam: as listed by the school's server, and, while it is taken, the session's exam
    /// settings (saved to Exams\&lt;id&gt;\exam.enc and uploaded at the end).
    /// </summary>
    public class RemoteExam
    {
        /// <summary>
        /// Ints start at 0 and DateTime fields at DateTime.MinValue until set, so check them before
        /// working out durations or deadlines.
        /// </summary>
        public int ExamId { get; set; }
        public string ExamVersion { get; set; }
        public int ExamTypeId { get; set; }
        public int UserId { get; set; }
        public string Username { get; set; }
        public string Lastname { get; set; }
        public string StudentEmail { get; set; }
        public string InstitutionId { get; set; }
        public string AnonymousNumber { get; set; }
        public string ClassId { get; set; }
        public string CourseName { get; set; }
        public string Title { get; set; }
        public string Professor { get; set; }
        public string ExamPassword { get; set; }
        public string PassCode { get; set; }
        public string ExamFile { get; set; }
        public string ExamFolder { get; set; }
        public string BackupFileName { get; set; }
        public string FinalExamName { get; set; }
        public int EssayCount { get; set; }
        public int MultipleChoiceCount { get; set; }
        public int WordLimit { get; set; }
        public int CharacterLimit { get; set; }
        public bool IsSpellCheck { get; set; }
        public bool AllowCopyPaste { get; set; }
        public bool AllowZoom { get; set; }
        public DateTime ReleaseDate { get; set; }
        public DateTime DueDate { get; set; }
        public int MinutesFromCheckout { get; set; }
        // The server's multiple-choice set as JSON text (a SoftwareMChoiceStudent).
        public string MultipleChoice { get; set; }
        public SoftwareMChoiceStudent StudentMultipleChoice { get; set; }
        public List<MultipleChoiceQuestion> MultipleChoiceQuestions { get; set; }
        public string GUID { get; set; }
        public string Computer { get; set; }
        public string ComputerOS { get; set; }
        public string IPAddress { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public DateTime LastBackup { get; set; }
        public DateTime LastTimeStamp { get; set; }
        public string TimeInExam { get; set; }
        public int MinutesInExam { get; set; }
        /// <summary>
        /// Starts as an empty list so crash times can be added without a null check.
        /// </summary>
        public List<CrashTimes> CrashTimes { get; set; } = new List<CrashTimes>();
    }
}
