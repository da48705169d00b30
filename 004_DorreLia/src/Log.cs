using System;
using System.Collections;
using System.Globalization;
using System.IO;
using DorreLia.Logic;
using DorreLia.Utilities;

/// <summary>
/// This class is to manage the 30 second log file that saves changes to exam.
/// This is also used in the recovery process.
/// </summary>
namespace DorreLia
{
    /// <summary>
    /// Buffers edits in memory and appends them to a CSV-style log on each save. Each record is
    /// "type,start,added,deleted": type 10 is the header and type 99 is a time stamp.
    /// </summary>
    public class Log
    {
        /// <summary>
        /// Constructor that creates and initializes the log file and writes the header to the file  
        /// </summary>
        /// <param name="logFilePath">holds the file path and file name</param>
        /// <param name="headInformation">Contains the information to be recorded on first record of the log file. This is the exam and PC identifiers.</param>
        /// <param name="isRecovery">indictates whether the log file was created during a recovery process or not.</param>

        public Log(string logFilePath, string headInformation, bool isRecovery)
        {
            
            //to record the 30 second backup
            colThirtySecLog = new ArrayList();

            try
            {
                //the constant "<\cm>" is a place holder for a factual comma.  This must be replace upon loading the 30 second log file.
                //if this is a recovery
                this.logFilePath = logFilePath;
                // On recovery an existing file is kept as is, so the logged history is not cut off
                // by a second header.
                if (isRecovery)
                {
                    //if log path exist
                    if (File.Exists(this.logFilePath))
                    {
                        //mark as initialized
                        logInitialized = true;
                        // A log already written encrypted has no plain header, and is read through decryption.
                        fileIsEncrypted = !File.ReadAllText(this.logFilePath).StartsWith("10,");
                        //don't flush the file
                        return;
                    }
                }

                // The writer appends, so a new session on an existing path adds its header after
                // the earlier records.
                using (StreamWriter f = new StreamWriter(logFilePath, true))
                {
                    //write exam info by identifiers
                    f.WriteLine(Convert.ToString(10) + "," + "0" + "," + MakeStringSafe(headInformation) + "," + MakeStringSafe(""));
                    //write log's first record with date and time
                    f.WriteLine(Convert.ToString(99) + ",," + DateTime.Now.ToString("hh:mm:ss", CultureInfo.InvariantCulture) + ",");
                }
                //set as initialized
                logInitialized = true;
            }
            catch (Exception e)
            {
                //catch error and log it.
                DorreLia.Utilities.ErrorLog.RecordError("Logs", "Unable to initialize log files", e.Message, false);
                //logging was not initialized due to error.
                logInitialized = false;
            }
        }


        /// <summary>
        /// This procedure will make the string safe to record into a CSV file.
        /// </summary>
        /// <param name="pstrInput"></param>
        /// <returns></returns>
        private string MakeStringSafe(string pstrInput)
        {
            // Commas, CR and LF are swapped for the markers "<\cm>", "<\r>" and "<\n>", so each
            // record stays on one line with exactly four fields. UnMakeStringSafe undoes this.
            string sMakeStringSafe = null;

            //if there is null, make string empty.
            if (pstrInput == null)
            {
                return "";
            }

            //replace the string subcharacter if there is one in the string.  This prevents error when importing.
            sMakeStringSafe = pstrInput.Replace(",", "<\\cm>");
            //replace the return character because it interupts the import process.
            sMakeStringSafe = sMakeStringSafe.Replace("\r", "<\\r>");
            //replace the new line character because it interupts the import process.
            sMakeStringSafe = sMakeStringSafe.Replace("\n", "<\\n>");

            //return the string
            return sMakeStringSafe;

        }

        /// <summary>
        /// This procedure will write the entire LastThirtySecLog to the log file.  It also writes
        /// the date time inside the log file if a period of five minutes has past without a log change.
        /// </summary>
        /// <param name="timeOfLastLog">The time of the last log change</param>
        /// <returns></returns>
        public Boolean SaveLogThirtySeconds(DateTime timeOfLastLog, Boolean isEncrypted, string decryptKey)
        {
            // Returns true only when a time-stamp record was added because the last change is more
            // than four minutes old, and never when nothing was written.
            Boolean fIsTimerCall = false;
            string sMethodName = "Thiry Second Save";
            try
            {

                int i = 0;
                clsUndo cUndo = null;
                String sSaveString = "";

                //if log was not initialized, then return.
                //The user would still be able to take a test and the worst case recovery scenairo would be an intact pdf provided to the student.
                //that means they would have to process their pdf or submit it as is.
                if (!logInitialized)
                {
                     //return boolean value designating if the timer called or not
                    return fIsTimerCall;
                }

                // Minutes is only the minutes part of the span, not the total. A gap of 1 hour 2
                // minutes gives 2 and writes no stamp.
                TimeSpan SpanOfTime = DateTime.Now.Subtract(timeOfLastLog);
                //if the difference between the time of this save and the last log change is more than min then record time
                if (Convert.ToInt32(SpanOfTime.Minutes) > 4)
                {
                    //write date times into log file plus operational commas
                    sSaveString = Convert.ToString(99) + ",," + DateTime.Now.ToString("hh:mm:ss", CultureInfo.InvariantCulture) + "," + Environment.NewLine;
                    fIsTimerCall = true;
                }

                //if there is no logs and no time stamp to write to the file
                if (colThirtySecLog.Count == 0 && sSaveString.Length == 0)
                {
                    //return
                    return fIsTimerCall;
                }

                //start at first item in list
                i = 0;
                // Records are written in the order LogChange added them. Recovery replays them in
                // that order.
                while (!(i > colThirtySecLog.Count - 1))
                {
                    //assign the change to a new variable
                    cUndo = (clsUndo)colThirtySecLog[i];

                    //concatenate the string that will be written to the file
                    sSaveString = sSaveString + cUndo.ModifyType.ToString() +
                        "," + cUndo.lStart.ToString() + "," + MakeStringSafe(cUndo.sAddText) + "," + MakeStringSafe(cUndo.sDelText) + Environment.NewLine;
                    //inrease counter by one unit.
                    i++;
                }

                //if the file is encrypted
                if (isEncrypted)
                {
                    //we are going to decrypt and append to that value.

                    String sAppendSaveLog = "";

                    // The encrypted file cannot be appended to, so the whole earlier log is read
                    // back, the new records are added after it, and everything is encrypted again.
                    sAppendSaveLog = getLogFromEncryptedFile(decryptKey);
                    // If the read failed, nothing is written and the buffered records are kept
                    // for the next save.
                    if (sAppendSaveLog == "ERROR")
                    {
                        return false;
                    }
                    sSaveString = sAppendSaveLog + sSaveString;

                    //encrypt file
                    try
                    {
                        EncryptLogFile(logFilePath, sSaveString, decryptKey);
                    }
                    catch
                    {
                        //put the plain log back so the earlier records are kept
                        if (!fileIsEncrypted)
                        {
                            File.WriteAllText(logFilePath, sAppendSaveLog);
                        }
                        throw;
                    }
                    // From here on, reads go through decryption. Before this, the first encrypted
                    // save reads the plain file and deletes it.
                    fileIsEncrypted = true;

                    //clear out the colthirty second log
                    colThirtySecLog.Clear();
                    //return boolean value designating if the timer called or not
                    return fIsTimerCall;
                }
                else
                {
                    //write changes to log file
                    using (StreamWriter f = new StreamWriter(logFilePath, true))
                    {
                        // WriteLine adds one more newline after the last record, which already
                        // ends in one, so each save leaves an empty line.
                        f.WriteLine(sSaveString);
                    }

                    //clear out the colthirty second log
                    colThirtySecLog.Clear();
                    //return boolean value designating if the timer called or not
                    return fIsTimerCall;
                }


            }
            catch (Exception e)
            {
                ErrorLog.RecordError(CLASS_NAME, sMethodName, e.Message, false);

                //return boolean value designating if the timer called or not
                return fIsTimerCall;
            }
        }

        /// <summary>
        /// The flag passed in decides how the file is read. It must match how the file was last
        /// written.
        /// </summary>
        public String getLogText(Boolean isEncrypted, string decryptKey)
        {
            if (isEncrypted)
            {
                //retrieve decrypted file
                return getLogFromEncryptedFile(decryptKey);
            }
            else
            {
                //read through if file is not encypted
                using (StreamReader oReader = new StreamReader(logFilePath, true))
                {
                    return oReader.ReadToEnd();
                }
            }

            
        }

        /// <summary>
        /// The first call in a session reads the plain file and deletes it. Later calls decrypt the
        /// file, once fileIsEncrypted is set.
        /// </summary>
        private String getLogFromEncryptedFile(string decryptKey)
        {
            string sReturnLog = "";

            if (fileIsEncrypted)
            {

                sReturnLog = GetPreviousEncryptedLog(logFilePath, decryptKey);

            }
            else
            {
                //if file is not currently encrypted, then read the file with readtoend and then delete the file
                try
                {
                    //read through file and then delete
                    using (StreamReader oReader = new StreamReader(logFilePath, true))
                    {
                        //get file contents
                        sReturnLog = oReader.ReadToEnd();
                    }

                    //remove old file 30 second log file or a decrypted log file
                    File.Delete(logFilePath);

                }
                catch
                {

                    // On a read or delete failure the text "ERROR" is returned in place of the
                    // log, and no exception is thrown.
                    sReturnLog = "ERROR";
                }

            }

            return sReturnLog;
        }

        private String GetPreviousEncryptedLog(String logFilePath, string decryptKey)
        {
            string sMethodName = "Get Previous Encrpyted String";

            try
            {

                string sLogname = Path.GetFileName(logFilePath);
                // The key is characters 8 to 10 of the file name plus decryptKey. Names shorter
                // than 11 characters throw, which is caught and logged. EncryptLogFile must build
                // the key the same way.
                sLogname = sLogname.Substring(8, 3);

                Decryption Decrypt = new Decryption(sLogname + decryptKey);


                string decryptedString = Decrypt.DecryptTextFromFile(logFilePath);

                return decryptedString;

            }
            catch (Exception e)
            {
                //catch error and log it.
                ErrorLog.RecordError(CLASS_NAME, sMethodName, e.Message, false);
                return "ERROR";
            }

        }

        private void EncryptLogFile(string logFilePath, string textToEncrpyt, string decryptKey)
        {
            string sMethodName = "Encrypt Log File";
            try
            {

                //create an encrypt object
                string sLogname = Path.GetFileName(logFilePath);
                // This must match GetPreviousEncryptedLog: the same three characters of the file
                // name, followed by decryptKey.
                sLogname = sLogname.Substring(8, 3);

                Encryption encrypt = new Encryption(sLogname + decryptKey);
                encrypt.EncryptTextToFile(textToEncrpyt, logFilePath);

            }
            catch (Exception e)
            {
                //catch error and log it.
                ErrorLog.RecordError(CLASS_NAME, sMethodName, e.Message, false);
                throw;
            }
        }

        /// <summary>
        /// This procedure will Log an action that the student performs/ clsUndo is being misnamed. 
        /// But it basically holds changes the student made or the next record which is similiar to clising the 
        /// family of clUndo - plus notes to identify the student
        /// </summary>
        /// <param name="cUndo"></param>
        public void LogChange(clsUndo cUndo)
        {
            // Before initialization, changes are dropped silently, not queued.
            if (!logInitialized)
            {
                return;
            }

            colThirtySecLog.Add(cUndo);
        }

        /// <summary>
        /// This procedure allows the exam program to log the particular student and exam information for future recovery information
        /// </summary>
        /// <param name="pstrHeader"></param>
        private void LogHeader(string pstrHeader)
        {
            // Builds a type-10 header record with the same layout as the one the constructor
            // writes.
            clsUndo tempUndo = new clsUndo();
            tempUndo.ModifyType = 10;
            tempUndo.sAddText = pstrHeader;
            tempUndo.sDelText = "";
            tempUndo.lStart = 0;

     
            LogChange(tempUndo);
        }



        /// <summary>
        /// This procedure will the hold the original log of logged events.
        /// </summary>
        private ArrayList colThirtySecLog;
        /// <summary>
        /// Boolean for establishing log file
        /// </summary>
        private Boolean logInitialized;
        /// <summary>
        /// file path for log file.
        /// </summary>
        private string logFilePath;
        /// <summary>
        /// Boolean for determining if the 30 second log file has already been written encrypted.
        /// </summary>
        private Boolean fileIsEncrypted = false;
        /// <summary>
        /// This is the class name for the process
        /// </summary>
        private string CLASS_NAME = "Log File";


        /// <summary>
        /// Reverses MakeStringSafe. It throws on null input, whereas MakeStringSafe turns null into
        /// "".
        /// </summary>
        private string UnMakeStringSafe(string pstrInput)
        {
            string sUnMakeStringSafe = null;

            sUnMakeStringSafe = pstrInput.Replace("<\\cm>", ",");
            sUnMakeStringSafe = sUnMakeStringSafe.Replace("<\\r>", "" + (char)13);
            sUnMakeStringSafe = sUnMakeStringSafe.Replace("<\\n>", "" + (char)10);

            return sUnMakeStringSafe;

        }
    }


}
