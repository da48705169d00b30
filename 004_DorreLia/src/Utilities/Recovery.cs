/*
 * Builds the list of exams to recover once, in the constructor. Each subkey name under the Exams
 * key becomes an ExamInformation object. Only unfinished exams whose course name is neither of two
 * marker strings are kept. Callers then check isExamsToRecover and read getListOfRecoverExams,
 * which hands out the live list rather than a copy.
 */
using DorreLia.UserControls;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DorreLia.Utilities
{
    /// <summary>
    /// Gathers unfinished exams from the subkeys of HKCU\Software\VeltaDor Data\Exams when
    /// constructed.
    /// </summary>
    class Recovery
    {
        //Registry Variables
        private WindowsRegistry pRegistry;
        private List<ExamInformation> openExams;
        private String CLASS_NAME = "Recovery";
        public Boolean isExamsToRecover = false;
        
       public  Recovery()
        {
            pRegistry = new WindowsRegistry();
            openExams = new List<ExamInformation>();
            loadExamsInRegistry();
        }

        private void loadExamsInRegistry()
        {
            String METHOD_NAME = "Load Exams for Recovery";
            // If the Exams key is absent, nothing is loaded and isExamsToRecover stays false.
            if (pRegistry.RegistryKeyExist(Registry.CurrentUser, "Software\\VeltaDor Data", "Exams") == true)
            {
                string[] examsInRegistry = pRegistry.enumerateKeys(Registry.CurrentUser, "Software\\VeltaDor Data\\Exams");
                foreach (String value in examsInRegistry)
                {
                    try
                    {
                        ExamInformation tempInfomation = new ExamInformation(value);
                        if (tempInfomation.isExamFinished == false)
                        {
                            // Entries whose course name equals either marker string are skipped,
                            // so they are never offered for recovery.
                            if (tempInfomation.CourseName != "UNABLE TO DECRYPT" && tempInfomation.CourseName != "ERROR")
                            {
                                openExams.Add(tempInfomation);
                                isExamsToRecover = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one subkey is logged and the loop moves on, so one bad
                        // entry does not block the others.
                        ErrorLog.RecordError(CLASS_NAME, METHOD_NAME, ex.Message, false);
                    }
                }
            }
            
        }

        public List<ExamInformation> getListOfRecoverExams()
        {
            return openExams;
        }
    }
}
