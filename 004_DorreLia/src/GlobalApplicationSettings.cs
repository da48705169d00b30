/*
 * Process-wide mutable state shared between forms and services without passing an instance around.
 * It holds clipboard text kept for cut and paste, find options, the current exam id (written by
 * each ExamInformation constructor), recovery and activation flags, and defaults for exam type and
 * semester. It also defines the numeric codes for spell-check status, exam types, find results and
 * edit operations. Two small helpers turn an exam type or the running Windows version into display
 * text, and a third upper-cases a first letter.
 */
using System;
using DorreLia.Utilities;

namespace DorreLia
{
    static class GlobalApplicationSettings
    {
        public static string CutPasteRTF { get; set; }
        public static string CutPasteText { get; set; }
        public static bool IsCopyText { get; set; }
        public static bool InitializationSuccess { get; set; } = true;
        public static bool IsExamRecovery { get; set; } = false;
        /// <summary>
        /// Holds the id from the last ExamInformation constructor that ran; null until one is
        /// built.
        /// </summary>
        public static string gExamIdentifier;
        public static string TempStudentID { get; set; }
        public static bool IsFind { get; set; }
        public static bool CaseSensitive { get; set; }
        public static string gTypeOfExam = "0";
        public static string gSemesterID = "0";
        public static bool gReenterExam = false;
        public static bool GlobalCutPaste = true;
        public static bool gIsActivationExam = false;
        public static string DownloadProcessesToKill { get; set; }
        public enum SpellCheckStatusID
        {
            Working = 1,
            Stopped = 2,
            Completed = 3,
            Error = 4,
            End = 5,
        };
        public enum ExamTypes
        {
            BLOCKED = 1,
            UNBLOCKED = 2,
            TAKEHOME = 3,
            SECURENOTES = 4,
        };

        /// <summary>
        /// Unknown codes fall back to "BLOCKED", the same default ExamInformation.GetExamType uses:
        /// 99 gives "BLOCKED" and 3 gives "TAKE HOME".
        /// </summary>
        public static string GetExamTypeName(int examType)
        {
            switch(examType)
            {
                case (int)GlobalApplicationSettings.ExamTypes.BLOCKED:
                    return "BLOCKED";
                case (int)GlobalApplicationSettings.ExamTypes.UNBLOCKED:
                    return "UNBLOCKED";
                case (int)GlobalApplicationSettings.ExamTypes.TAKEHOME:
                    return "TAKE HOME";
                case (int)GlobalApplicationSettings.ExamTypes.SECURENOTES:
                    return "SECURE NOTES";
                default:
                    return "BLOCKED";
            }
        }

        public enum FindStatusID
        { 
            WordFound = 1,
            NotFound = 2,
        }

        /// <summary>
        /// Each code is its explicit number, not its declaration order: BackSpace is 20 though it
        /// is listed second, the multiple-choice actions take 31 to 34 and Time is 99, so
        /// renumbering changes any value compared against them.
        /// </summary>
        public enum ModifyTypes
        {
            AddText = 0,
            DeleteText = 1,
            BackSpace = 20,
            ReplaceText = 2,
            CutText = 3,
            PasteText = 4,
            Undo = 5,
            Redo = 6,
            Italics = 7,
            Bold = 8,
            Underline = 9,
            Header = 10,
            StartBold = 11,
            EndBold = 12,
            StartUnderline = 13,
            EndUnderline = 14,
            StartItalics = 15,
            EndItalics = 16,
            RightAlign = 17,
            LeftAlign = 18,
            CenterAlign = 19,
            MultipleChoiceCheckAnswer = 31,
            MultipleChoiceUncheckAnswer = 32,
            MultipleChoiceMarkForReview = 33,
            MultipleCHoiceUnMarkReview = 34,
            Time = 99
        }

        /// <summary>
        /// Maps Environment.OSVersion to a label; a platform and version pair not listed, such as
        /// NT 6.3, breaks out of the inner switch and returns "Unknown".
        /// </summary>
        public static string GetOSVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            switch (os.Platform)
            {
                case PlatformID.Win32S:
                    return "Win 3.1";
                case PlatformID.Win32Windows:
                    switch (os.Version.Minor)
                    {
                        case 0:
                            return "Win95";
                        case 10:
                            return "Win98";
                        case 90:
                            return "WinME";
                    }
                    break; ;
                case PlatformID.Win32NT:
                    switch (os.Version.Major)
                    {
                        case 3:
                            return "NT 3.51";
                        case 4:
                            return "NT 4.0";
                        case 5:
                            switch (os.Version.Minor)
                            {
                                case 0:
                                    return "Win2000";
                                case 1:
                                    return "WinXP";
                                case 2:
                                    return "Win2003";
                            }
                            break; ;
                        case 6:
                            switch (os.Version.Minor)
                            {
                                case 0:
                                    return "Vista/Win2008Server";
                                case 1:
                                    return "Win7/Win2008Server R2";
                                case 2:
                                    return "Win8/Win2012Server";
                            }
                            break; ;
                        // Major version 10 covers both Windows 10 and Windows 11, which this check
                        // cannot tell apart.
                        case 10:
                            return "Win10/Win11";
                    }
                    break; ;
                case PlatformID.WinCE:
                    return "Win CE";
            }

            return "Unknown";
        }

        /// <summary>
        /// Null or empty gives string.Empty; otherwise only the first character changes, using the
        /// current culture, so "essay" becomes "Essay".
        /// </summary>
        public static string FirstCharToUpper(string s)
        {
            if (String.IsNullOrEmpty(s))
            {
                return string.Empty;
            }

            return char.ToUpper(s[0]) + s.Substring(1);
        }
    }
}
