/*
 * Appends error lines to EBBErrorLog.txt in the application folder, adding a timestamp and an exam
 * id. Two short overloads fill in the current exam id from SessionSettings and forward to the full
 * method. When an error is flagged critical, ProtectDataAndExit is called after the append,
 * whether or not the write succeeded. Write failures are swallowed so that logging never throws to
 * the caller.
 */
using System;
using System.IO;
using AppKit;
using DorreLia.Models;
using Newtonsoft.Json;

namespace DorreLia.Services
{
    public static class ErrorLogService
    {
        public const string HISTORY_TAG = "<HISTORY>";

        // Default method for creating a error log
        public static void WriteErrorLog(string pClassName, string pFunctionName, string pReportedError, Boolean isCriticalError)
        {
            // Uses the current session's exam id, so SessionSettings.ExamSettings must be set
            // before this overload is called.
            WriteErrorLog(pClassName, pFunctionName, pReportedError, SessionSettings.ExamSettings.ExamId.ToString(), isCriticalError);
        }

        //Create a log without saving all the data
        public static void WriteErrorLog(string pClassName, string pFunctionName, string pReportedError)
        {
            // Always logs as non-critical; a "Critical Error:" prefix in the message text does not
            // change that.
            WriteErrorLog(pClassName, pFunctionName, pReportedError, SessionSettings.ExamSettings.ExamId.ToString(), false);
        }


        // Used for all sections of the application.
        public static void WriteErrorLog(string pClassName, string pFunctionName, string pReportedError, string pEBBExamID, Boolean isCriticalError)
        {

            string logFile = Path.Combine(Folders.EBBApplication, "EBBErrorLog.txt");
            try
            {
                using (StreamWriter sw = File.AppendText(logFile))
                {
                    // A line has the form "<now>--<examId>-- ERROR: In <class> at <function>
                    // reported as <error>"; AppendText creates the file if it is missing.
                    sw.WriteLine(DateTime.Now.ToString() + "--" + pEBBExamID + "-- ERROR: In " + pClassName + " at " + pFunctionName + " reported as " + pReportedError);
                }

                if (isCriticalError)
                {
                    ProtectDataAndExit();
                }
            }
            catch
            {
                // The critical path runs even when the log write itself failed.
                if (isCriticalError)
                {
                    ProtectDataAndExit();
                }
                return;
            }
        }

        private static void ProtectDataAndExit()
        {

        }

        public static void DisplayError(string pstrError)
        {
        }


    }
}
