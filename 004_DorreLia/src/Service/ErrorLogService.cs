/*
 * Appends one line per reported error to EBBErrorLog.txt beside the executable, tagged with an
 * exam id. The two shorter overloads read SessionSettings.ExamSettings.ExamId outside any try, so
 * a failure there is not caught. Write failures are swallowed, and a critical error goes to
 * ProtectDataAndExit whether or not the write succeeded.
 */
using DorreLia.Models;
using System;
using System.IO;
using System.Windows.Forms;

namespace DorreLia.Service
{
    public static class ErrorLogService
    {
        public const string HISTORY_TAG = "<HISTORY>";

        public static void WriteErrorLog(string pClassName, string pFunctionName, string pReportedError, bool isCriticalError)
        {
            WriteErrorLog(pClassName, pFunctionName, pReportedError, SessionSettings.ExamSettings.ExamId.ToString(), isCriticalError);
        }

        public static void WriteErrorLog(string pClassName, string pFunctionName, string pReportedError)
        {
            WriteErrorLog(pClassName, pFunctionName, pReportedError, SessionSettings.ExamSettings.ExamId.ToString(), false);
        }

        public static void WriteErrorLog(string pClassName, string pFunctionName, string pReportedError, string pEBBExamID, bool isCriticalError)
        {
            try
            {

                using (StreamWriter w = File.AppendText(Path.GetDirectoryName(Application.ExecutablePath) + "\\EBBErrorLog.txt"))
                {
                    // File.AppendText creates the file if it is missing. A line reads like
                    // "time--42-- ERROR: In Network Save at Download Exam reported as message",
                    // with the time in the current culture's format.
                    w.WriteLine(DateTime.Now.ToString() + "--" + pEBBExamID + "-- ERROR: In " + pClassName + " at " + pFunctionName + " reported as " + pReportedError);
                }

                if (isCriticalError)
                    ProtectDataAndExit();
            }
            catch
            {

                if (isCriticalError)
                    ProtectDataAndExit();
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
