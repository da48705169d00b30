using System;

namespace DorreLia.Utilities
{
    /// <summary>
    /// The exam's clock: the time since the exam started, and when the last backup, network
    /// backup, periodic save and time stamp were made (each starts at the time it is created).
    /// </summary>
    public class ExamTimer
    {
        private readonly DateTime startTime;

        public ExamTimer(DateTime startTime)
        {
            this.startTime = startTime;
            LastBacupTime = LastHTTPSaveTime = LastTHSaveTime = LastTimeStamp = DateTime.Now;
        }

        public DateTime LastBacupTime { get; set; }
        public DateTime LastHTTPSaveTime { get; set; }
        public DateTime LastTHSaveTime { get; set; }
        public DateTime LastTimeStamp { get; set; }

        /// <summary>Time since the start as hh:mm:ss, hours past 24 included.</summary>
        public string TimeInsideExam
        {
            get
            {
                TimeSpan time = DateTime.Now.Subtract(startTime);
                return ((int)time.TotalHours).ToString("00") + ":" + time.Minutes.ToString("00") + ":" + time.Seconds.ToString("00");
            }
        }

        public int GetMinutesInsideExam
        {
            get { return (int)DateTime.Now.Subtract(startTime).TotalMinutes; }
        }
    }
}
