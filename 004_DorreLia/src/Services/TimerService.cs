/*
 * Runs a one-second timer that advances the exam clock, raises TimeDidChange with the elapsed
 * time, and triggers periodic saves. A backup of the current answers is written when more than 30
 * seconds have passed since LastBackup. When enough time has passed since LastTimeStamp, the timer
 * adds a key-log timestamp, compiles the key log, uploads it, and saves the exam settings. Elapsed
 * comes from System.Timers.Timer, so it runs on a thread-pool thread.
 */
using System;
using System.Timers;
using DorreLia.Models;
using Foundation;
using Newtonsoft.Json;

namespace DorreLia.Services
{
    public class TimerService
    {
        public event System.EventHandler TimeDidChange;

        private int minute;
        private Timer _timer;
        private DateTime _start;

        /// <summary>
        /// The timer is created stopped; EnableTimer has to be called before any tick happens.
        /// </summary>
        public TimerService(DateTime start)
        {
            _timer = new Timer();
            _start = start;
            InitailizeTimer();
        }

        public DateTime StartTime
        {
            get
            {
                return _start;
            }
        }

        public void EnableTimer()
        {
            _timer.Enabled = true;
        }

        public void PauseTimer()
        {
            _timer.Enabled = false;
        }

        private void InitailizeTimer()
        {
            _timer = new Timer();
            // The interval is 1000 ms, and AutoReset keeps the timer firing until it is paused.
            _timer = new Timer(1000);
            _timer.AutoReset = true;
            _timer.Elapsed += AddTimeEvent;
        }

        private void AddTimeEvent(System.Object source, ElapsedEventArgs e)
        {
            // Seconds goes up once per tick, while the displayed time is worked out from _start.
            SessionSettings.ExamSettings.Seconds++;

            var time = DateTime.Now.Subtract(_start);

            try
            {
                // The event sender is the "HH:MM:SS" string; whole days in the elapsed time are
                // not shown. With no subscriber, Invoke throws, and the catch logs it.
                TimeDidChange.Invoke(string.Format("{0:D2}:{1:D2}:{2:D2}", time.Hours, time.Minutes, time.Seconds), EventArgs.Empty);
            }
            catch(Exception ex)
            {
                ErrorLogService.WriteErrorLog("Timer", "Display Timmer", ex.Message);
            }
            if (DateTime.Now.Subtract(SessionSettings.ExamSettings.LastBackup).TotalSeconds > 30)
            { 


                minute = time.Minutes;

                if (SessionSettings.IsMultipleChoiceSelected)
                {
                    SaveBackupService.SaveMultipleChoiceExamBackupFile(JsonConvert.SerializeObject(SessionSettings.MultipleChoicesAnswers), SessionSettings.ExamSettings.BackupFileName + "-mchoice.exm");
                }
                else
                {
                    SessionSettings.SelectedEditor.RunBackup(false, SessionSettings.ExamSettings.LastKeyLog);
                }

            }

            TimeSpan keyLogTimeDifference = DateTime.Now.Subtract(SessionSettings.ExamSettings.LastTimeStamp);

            // Convert.ToInt32 rounds TotalMinutes to the nearest integer, with halves going to
            // even. So 5.4 minutes gives 5 and skips, while 5.5 gives 6 and triggers.
            if (Convert.ToInt32(keyLogTimeDifference.TotalMinutes) > 5)
            {

                if (SessionSettings.IsMultipleChoiceSelected)
                {
                    SaveBackupService.SaveMultipleChoiceKeyLog(ModifyTypes.Time, "0", DateTime.Now.ToLongTimeString(), "");
                }
                else
                {
                    SessionSettings.SelectedEditor.AddTimeStamp();
                }

                // LastTimeStamp is reset before the upload and the settings save, so those steps
                // run no more than once per interval.
                SessionSettings.ExamSettings.LastTimeStamp = DateTime.Now;

                var compile = new CompileKeyLogService();
                compile.BuildKeyLogFile();

                // A new service is made each time, so its failure counter and success flag start
                // fresh for every key-log upload.
                var network = new SaveNetworkService();
                network.UploadBackupFile(SessionSettings.ExamSettings.BackupFileName + "--log-questions.exm", SessionSettings.SchoolSettings.HTTPServer, SessionSettings.SchoolSettings.HTTPUploadURL, SessionSettings.SchoolSettings.Username, SessionSettings.SchoolSettings.Password, SessionSettings.SchoolSettings.IsSSL);

                var settings = new ExamSettingService();
                settings.SaveSettingsFile(SessionSettings.ExamSettings);
            }
        }

    }
}
