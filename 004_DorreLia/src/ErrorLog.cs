/*
 * Appends a timestamped error line, tagged with an exam identifier, to a text file next to the
 * running executable. Static RecordError creates a short-lived instance, writes once and disposes
 * it. The shorter WriteErrorLog overloads take the identifier from GlobalApplicationSettings, and
 * the three-argument one treats the error as non-critical. A critical error calls
 * ProtectDataAndExit whether or not the write succeeded.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace DorreLia.Utilities
{
    public class ErrorLog : IDisposable
    {
        public const string HISTORY_TAG = "<HISTORY>";

        public static void RecordError(string pClassName, string pFunctionName, string pReportedError, bool isCriticalError)
        {
            using (ErrorLog log = new ErrorLog())
                log.WriteErrorLog(pClassName, pFunctionName, pReportedError, isCriticalError);
        }

        public void WriteErrorLog(string pClassName, string pFunctionName, string pReportedError, bool isCriticalError)
        {
            WriteErrorLog(pClassName, pFunctionName, pReportedError, DorreLia.GlobalApplicationSettings.gExamIdentifier, isCriticalError);
        }

        public void WriteErrorLog(string pClassName, string pFunctionName, string pReportedError)
        {
            WriteErrorLog(pClassName, pFunctionName, pReportedError, DorreLia.GlobalApplicationSettings.gExamIdentifier, false);
        }

        /// <summary>
        /// Any exception from the path lookup or the file write is swallowed, so logging never
        /// throws to the caller, while critical handling still runs in the catch.
        /// </summary>
        public void WriteErrorLog(string pClassName, string pFunctionName, string pReportedError, string pEBBExamID, bool isCriticalError)
        {
            try
            {
                string parentDirectory = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
                string errorLogPath = parentDirectory + "\\EBBErrorLog.txt";

                // AppendText creates the file if it is absent, and the using block closes it after
                // each line, so every call reopens it.
                using (StreamWriter fs = File.AppendText(errorLogPath))
                {
                    // The line reads as "<local time>--<exam id>-- ERROR: In Cls at Fn reported as
                    // msg", with the time in the current culture's format.
                    fs.WriteLine(DateTime.Now.ToString() + "--" + pEBBExamID + "-- ERROR: In " + pClassName + " at " + pFunctionName + " reported as " + pReportedError);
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

        private void ProtectDataAndExit()
        {
        }

        #region for IDisposable Support
        //Support for IDisposable 
        private bool disposed = false;

        public void DisplayError(string pstrError)
        {
        }
        #endregion

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call return at once.
            if (disposed)
                return;

            if (disposing)
            {
            }

            disposed = true;
        }
    }
}
