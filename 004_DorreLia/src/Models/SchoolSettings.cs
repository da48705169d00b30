using System;

namespace DorreLia.Models
{
    /// <summary>
    /// The school's settings, from the school's server (API mode) or the settings file current.enc.
    /// </summary>
    public class SchoolSettings
    {
        /// <summary>
        /// String settings start as empty strings, not null, so they can be compared and joined
        /// before any source fills them.
        /// </summary>
        public string SchoolName { get; set; } = "";
        public string WelcomeText { get; set; } = "";
        /// <summary>
        /// Starts at DateTime.MinValue; ints start at 0 and bools at false, so an unset flag reads
        /// as off.
        /// </summary>
        public DateTime ExpirationDate { get; set; }
        public string DecryptKey { get; set; } = "";
        public string HTTPServer { get; set; } = "";
        public string HTTPUploadURL { get; set; } = "";
        public string DownloadExamsURL { get; set; } = "";
        public string VersionControlURL { get; set; } = "";
        public string UpdateURL { get; set; } = "";
        public string ManualUploadSite { get; set; } = "";
        public string Username { get; set; } = "";
        public string Password { get; set; } = "";
        public string PcMinVer { get; set; } = "";
        public string PCMax { get; set; } = "";
        public int MacMajor { get; set; }
        public int MacMin { get; set; }
        public string SaveExamFolder { get; set; } = "";
        public string SaveExamSubFolder { get; set; } = "";
        public string QuestionSection { get; set; } = "";
        public string CourseNameLabel { get; set; } = "";
        public string ExamNameLabel { get; set; } = "";
        public string ProfessorNameLabel { get; set; } = "";
        public string StudentExamIDLabel { get; set; } = "";
        public string StudentNameLabel { get; set; } = "";
        public string DownloadExamUsernameCaption { get; set; } = "";
        public int ExamIDMaxLength { get; set; }
        public int PresetEssayQuestionCount { get; set; }
        public bool AddQuestion { get; set; }
        public bool AllowCopy { get; set; }
        public bool ApiSave { get; set; }
        public bool AutoLoadCourseList { get; set; }
        public bool DownloadExamAllowSkip { get; set; }
        public bool RequireExamDownloadPassword { get; set; }
        public bool EncryptBackups { get; set; }
        public bool MChoice { get; set; }
        public bool NameFieldVisible { get; set; }
        public bool SpellCheck { get; set; }
        public bool UnblockedExam { get; set; }
    }
}
