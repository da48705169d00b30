using System;

namespace DorreLia.Models
{
    /// <summary>
    /// One crash of an exam: the approximate crash time (the last backup) and the restart time.
    /// </summary>
    public class CrashTimes
    {
        public CrashTimes(DateTime crashTime, DateTime restartTime)
        {
            CrashTime = crashTime;
            RestartTime = restartTime;
        }

        public DateTime CrashTime { get; set; }
        public DateTime RestartTime { get; set; }
    }
}
