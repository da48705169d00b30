/*
 * Assembles every essay editor's text, the multiple-choice answers and running totals into one
 * rich-text document and returns it as RTF data. CompileExam uses an NSTextView's text storage as
 * a buffer and appends each block at the current end of the text. It adds question blocks in list
 * order, then an optional multiple-choice block, then a totals footer. On a final compile,
 * CreateHeader builds an exam-information block from the session settings and the totals, and that
 * block is inserted at the very start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppKit;
using CoreText;
using DorreLia.Controls;
using DorreLia.Models;
using Foundation;

namespace DorreLia.Services
{
    public class CompileExamService
    {
        /// <summary>
        /// The list order sets the question numbers: the first editor is question 1, the second is
        /// question 2, and so on.
        /// </summary>
        List<EBBNSTextEditor> _eBBNSTextEditors;

        public CompileExamService(List<EBBNSTextEditor> eBBNSTextEditors)
        {
            _eBBNSTextEditors = eBBNSTextEditors;
        }

        /// <summary>
        /// With isFinal false, each question gets only a short closing label. With isFinal true,
        /// each question also gets its counts and an end marker, and the exam-information header is
        /// prepended. Totals are collected in one pass over the editors and reused for both the
        /// footer and the header.
        /// </summary>
        public NSData CompileExam(bool isFinal)
        {
            // TOTALCHARACTERS is a long because it adds up the editors' long CharacterCount
            // values; words and lines are added as ints.
            long TOTALCHARACTERS = 0;
            int TOTALWORDS = 0;
            int TOTALLINES = 0;
            // Every marker, heading and answer line below uses boldFont; smallfont is applied only
            // to the prepended header.
            CTFont boldFont = new CTFont("Courier New Bold", 12.5f);
            CTFont normalFont = new CTFont("Courier New", 12.5f);
            CTFont smallfont = new CTFont("Courier New Bold", 8.5f);
            // Inserting at compiledEditor.String.Length appends, so the blocks appear in the order
            // they are inserted here.
            NSTextView compiledEditor = new NSTextView();

            int questionNumber = 1;
            foreach (var item in _eBBNSTextEditors)
            {
                var wordCount = item.WordCount;
                long charCount = item.CharacterCount;
                var lineCount = item.LineCount;

                // For the second editor this produces "-->", the capitalised section name, then "
                // -2-" and a newline.
                NSAttributedString headerTitle = new NSAttributedString("-->" + TextManipulate.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " -" + questionNumber + "-" + Environment.NewLine, new CTStringAttributes { Font = boldFont });
                compiledEditor.TextStorage.Insert(headerTitle, compiledEditor.String.Length);
                // The editor's attributed string is inserted with its own attributes, so the
                // student's formatting is kept between the bold markers.
                compiledEditor.TextStorage.Insert(item.AttributedString, compiledEditor.String.Length);

                var endText = TextManipulate.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " " + questionNumber;
                if (isFinal)
                {
                    // For example, an editor with 120 words, 640 characters and 9 lines adds those
                    // three counts on separate lines, followed by "->End of" with the section name
                    // and question number.
                    endText += " Word Count = " + wordCount + Environment.NewLine + "Character Count = " + charCount + Environment.NewLine + "Line Count = " + lineCount + Environment.NewLine + "->End of " + TextManipulate.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " " + questionNumber;
                }

                // The reused headerTitle variable now holds the closing block, wrapped in newlines
                // so it starts on its own line after the answer text.
                headerTitle = new NSAttributedString(Environment.NewLine + endText + Environment.NewLine, new CTStringAttributes { Font = boldFont });
                compiledEditor.TextStorage.Insert(headerTitle, compiledEditor.String.Length);

                TOTALCHARACTERS += charCount;
                TOTALWORDS += wordCount;
                TOTALLINES += lineCount;
                questionNumber++;
            }


            // The answers block is written only when the exam settings report at least one
            // multiple-choice question; with zero, no heading or end marker appears.
            if (SessionSettings.ExamSettings.MultipleChoiceCount > 0)
            {
                // The heading is stamped with the current local time at compile time.
                NSAttributedString headerTitle = new NSAttributedString(Environment.NewLine + "--> Multiple Choice Answers " + DateTime.Now.ToString() + Environment.NewLine, new CTStringAttributes { Font = boldFont });
                compiledEditor.TextStorage.Insert(headerTitle, compiledEditor.String.Length);

                // Answers are sorted by QuestionId, so they come out in question order no matter
                // what order they were stored in.
                foreach (var item in SessionSettings.MultipleChoicesAnswers.OrderBy(x => x.QuestionId))
                {
                    NSAttributedString answerText = new NSAttributedString(item.QuestionId.ToString() + ". " + item.Answer + Environment.NewLine, new CTStringAttributes { Font = boldFont });
                    compiledEditor.TextStorage.Insert(answerText, compiledEditor.String.Length);
                }

                headerTitle = new NSAttributedString(Environment.NewLine + "--->End Multiple Choice" + Environment.NewLine, new CTStringAttributes { Font = boldFont });
                compiledEditor.TextStorage.Insert(headerTitle, compiledEditor.String.Length);
            }

            // The footer with the totals is added on every compile, including non-final ones.
            NSAttributedString endTitle = new NSAttributedString("                              -- THE END --" + Environment.NewLine + Environment.NewLine + "Total Word Count = " + TOTALWORDS + Environment.NewLine + "Total Character Count  = " + TOTALCHARACTERS + Environment.NewLine + "Total Line Count = " + TOTALLINES + Environment.NewLine, new CTStringAttributes { Font = boldFont });
            compiledEditor.TextStorage.Insert(endTitle, compiledEditor.String.Length);

            if (isFinal)
            {
                // The whole text is written to the console before and after the header is
                // inserted.
                Console.WriteLine(compiledEditor.String);
                NSAttributedString headerTitle = new NSAttributedString(CreateHeader(TOTALWORDS, TOTALCHARACTERS, TOTALLINES), new CTStringAttributes { Font = smallfont });
                // The insertion point is set to the start, then the header goes in at index 0,
                // ahead of all the blocks added above.
                compiledEditor.SelectedRange = new Foundation.NSRange(0, 0);
                compiledEditor.TextStorage.Insert(headerTitle, 0);
                Console.WriteLine(compiledEditor.String);
            }
            // The length is read after the header insertion, so the RTF covers the header and the
            // body.
            return compiledEditor.TextStorage.GetRtf(new NSRange(0, compiledEditor.String.Length), new NSAttributedStringDocumentAttributes { DocumentType = NSDocumentType.RTF });
        }

        /// <summary>
        /// Builds the plain-text header from exam, school and app settings plus the totals passed
        /// in. The totals are passed in because the settings do not hold them.
        /// </summary>
        string CreateHeader(int TOTALWORDS, long TOTALCHARACTERS, int TOTALLINES)
        {
            string header = "                              EXAM INFORMATION" + Environment.NewLine + "                         " + ExamTypeString.GetExamType(SessionSettings.ExamSettings.ExamTypeId).ToUpper() + Environment.NewLine;
            header += SessionSettings.ExamSettings.CourseName + ", Class # " + SessionSettings.ExamSettings.ClassId + ", with " + SessionSettings.ExamSettings.Professor + Environment.NewLine;

            // The student name line appears only when the school shows the name field and the
            // stored last name is not the literal "ERROR".
            if (SessionSettings.SchoolSettings.NameFieldVisible && SessionSettings.ExamSettings.Lastname != "ERROR")
            {
                header += SessionSettings.SchoolSettings.StudentNameLabel + ":   " + SessionSettings.ExamSettings.Lastname + Environment.NewLine;
            }

            // The trailing " (include the 'E')" text is removed from the label, and the anonymous
            // number is trimmed.
            header += SessionSettings.SchoolSettings.StudentExamIDLabel.Replace(" (include the 'E')", "") + ":   " + SessionSettings.ExamSettings.AnonymousNumber.Trim() + Environment.NewLine;
            header += "Exam Start:   " + SessionSettings.ExamSettings.StartTime.ToString() + Environment.NewLine;
            header += "Exam End:   " + SessionSettings.ExamSettings.EndTime.ToString() + Environment.NewLine;

            var time = SessionSettings.ExamSettings.EndTime.Subtract(SessionSettings.ExamSettings.StartTime);
            // Only the Hours, Minutes and Seconds parts of the TimeSpan are printed, each padded
            // to two digits. For example, a 09:00:00 start and an 11:05:30 end give "02:05:30".
            // Whole days in the span are not shown.
            header += "Time Typing:   " + time.Hours.ToString("00") + ":" + time.Minutes.ToString("00") + ":" + time.Seconds.ToString("00") + Environment.NewLine;
            var device = new DeviceService();
            header += "Number of Essay " + TextManipulate.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + "s:   " + SessionSettings.ExamSettings.EssayCount + Environment.NewLine;
            header += "Total Words:   " + TOTALWORDS.ToString() + Environment.NewLine;
            header += "Total Characters:   " + TOTALCHARACTERS.ToString() + Environment.NewLine;
            header += "Total Lines:   " + TOTALLINES.ToString() + Environment.NewLine;
            header += "Number of Multiple Choice:   " + SessionSettings.ExamSettings.MultipleChoiceCount + Environment.NewLine;
            header += "DorreLia Ver.   " + SessionSettings.AppSettings.MacEBBVersion + Environment.NewLine;
            header += "OS Version:   " + device.MajorVersion.ToString() + "." + device.MinVersion.ToString() + Environment.NewLine;
            header += SessionSettings.SchoolSettings.SchoolName + Environment.NewLine;

            var crashReport = CrashTimeService.GetCrashReport();
            if (!String.IsNullOrEmpty(crashReport))
            {
                // Null characters are removed from the crash report before it is added; an empty
                // or null report adds nothing.
                header += crashReport.Replace("\0", "") + Environment.NewLine;
            }

            // This literal marker line closes the header and comes directly before the compiled
            // questions.
            header += "________<PAGE_BREAK>________                               START OF EXAM" + Environment.NewLine + Environment.NewLine;

            return header;
        }

    }
}
