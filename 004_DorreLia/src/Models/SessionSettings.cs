using System.Collections.Generic;

namespace DorreLia.Models
{
    /// <summary>
    /// What the running program knows: the loaded settings, the exam being taken and the lists
    /// read from the school's server.
    /// </summary>
    public static class SessionSettings
    {
        public static AppSettings AppSettings { get; set; } = new AppSettings();
        public static SchoolSettings SchoolSettings { get; set; } = new SchoolSettings();
        public static bool SchoolSettingInitialized { get; set; }
        public static RemoteExam ExamSettings { get; set; } = new RemoteExam();
        public static List<RemoteExam> AvailableExams { get; set; } = new List<RemoteExam>();
        public static List<MultipleChoice> MultipleChoicesAnswers { get; set; } = new List<MultipleChoice>();
        public static List<string> KillProcesses { get; set; } = new List<string>();
        // The layouts scale from this value; 96 is the standard screen DPI.
        public static int DPISettings { get; set; } = 96;
        // Bearer token sent by ApiService.
        public static string Token { get; set; } = "";
        public static bool ScreenAdded { get; set; }
    }
}
