/*
 * Gathers one exam's per-question keystroke logs and its multiple-choice answers into one text
 * file next to the exam backup. An NSTextView serves as an append-only buffer. First comes each
 * essay question's log, decrypted when backups are encrypted, or a "not started" line when the log
 * file is missing. Next comes a bold-marked block of multiple-choice answers sorted by question
 * number. The buffer's plain string is then written out. Cross-thread checks are turned off for
 * the build and turned back on at the end.
 */
using System;
using System.IO;
using System.Linq;
using AppKit;
using CoreText;
using DorreLia.Logic;
using DorreLia.Models;
using Foundation;

namespace DorreLia.Services
{
    public class CompileKeyLogService
    {
        /// <summary>
        /// The fonts only style the text view; the file gets tv.String, so no formatting reaches
        /// the output.
        /// </summary>
        CTFont boldFont = new CTFont("Courier New Bold", 12.5f);
        CTFont normalFont = new CTFont("Courier New", 12.5f);
        public CompileKeyLogService()
        {
        }

        public void BuildKeyLogFile()
        {
            // Needed to avoid iillegalCrossThread Exception
            NSApplication.CheckForIllegalCrossThreadCalls = false;
            // Every Insert below uses tv.String.Length as the position, which appends to the end
            // of the buffer.
            var tv = new NSTextView();
            // Question numbers in file names start at 1: with EssayCount 3 the files read are
            // BackupFileName + "-log-question-1.exm", "-2.exm" and "-3.exm".
            for(int current=0; current < SessionSettings.ExamSettings.EssayCount; current++)
            {
                if(File.Exists(SessionSettings.ExamSettings.BackupFileName + "-log-question-" + (current+1).ToString() + ".exm"))
                {
                    using (StreamReader sr = File.OpenText(SessionSettings.ExamSettings.BackupFileName + "-log-question-" + (current + 1).ToString() + ".exm"))
                    {
                        string s = sr.ReadToEnd();
                        // Decryption depends on the school's EncryptBackups flag, so that flag
                        // must match how the log files were written, or the text will not decrypt.
                        if(SessionSettings.SchoolSettings.EncryptBackups)
                        {
                            Decryption decrypt = new Decryption("ENCRYPTION_KEY_PLACEHOLDER");
                            s = decrypt.DecryptTextFromString(s);
                        }
                        var encString = new NSAttributedString(s, new CTStringAttributes
    {
        Font = normalFont
    });
                        ((NSMutableAttributedString)tv.TextStorage).Insert(encString, tv.String.Length);
                        // Two line breaks follow each question's log to keep the sections apart.
                        var space = new NSAttributedString(Environment.NewLine + Environment.NewLine, new CTStringAttributes
                        {
                            Font = normalFont
                        });
                        ((NSMutableAttributedString)tv.TextStorage).Insert(space, tv.String.Length);
                    }
                }
                else
                {
                    // A missing log is recorded as a "Question N log not started" line rather than
                    // skipped, so every question appears in the output.
                    var notFound = new NSAttributedString(Environment.NewLine + "Question " + (current + 1).ToString() + " log not started" + Environment.NewLine, new CTStringAttributes
                    {
                        Font = normalFont
                    });
                    ((NSMutableAttributedString)tv.TextStorage).Insert(notFound, tv.String.Length);

                }


            }

            // Itterate through the list of multiple choice questions if multiple choice count is greater than zero
            if (SessionSettings.ExamSettings.MultipleChoiceCount > 0)
            {
                // The header takes DateTime.Now, so it shows when the log was compiled, not when
                // the answers were given.
                var multipleChoiceStart = new NSAttributedString(Environment.NewLine + "--> Multiple Choice Answers " + DateTime.Now.ToString() + Environment.NewLine, new CTStringAttributes
                {
                    Font = boldFont
                });
                ((NSMutableAttributedString)tv.TextStorage).Insert(multipleChoiceStart, tv.String.Length);

                //Order the multiple chice list by the quesion number
                var mcList = SessionSettings.MultipleChoicesAnswers.OrderBy(x => x.QuestionNumber);
                // Write the Question and answer
                foreach(var item in mcList)
                {
                    // Each answer becomes a line such as "3. B", in ascending question-number
                    // order because of the OrderBy above.
                    var multipleChoiceAnswers = new NSAttributedString(item.QuestionNumber.ToString() + ". " + item.Answer + Environment.NewLine, new CTStringAttributes
                    {
                        Font = normalFont
                    });
                    ((NSMutableAttributedString)tv.TextStorage).Insert(multipleChoiceAnswers, tv.String.Length);

                }
                var multipleChoiceEnd = new NSAttributedString(Environment.NewLine + "--->End Multiple Choice" + Environment.NewLine, new CTStringAttributes
                {
                    Font = boldFont
                });
                ((NSMutableAttributedString)tv.TextStorage).Insert(multipleChoiceEnd, tv.String.Length);
            }


            try
            {
                // The output name uses a double dash ("--log-questions.exm"), which keeps it apart
                // from the per-question "-log-question-N" files. It is written as plain text
                // whatever EncryptBackups says, and it overwrites any earlier compile.
                using (StreamWriter sw = File.CreateText(SessionSettings.ExamSettings.BackupFileName + "--log-questions.exm"))
                {
                    sw.WriteLine(tv.String);
                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("CompileKeyLogService", "Unable to write file", "Critical Error: " + ex.Message);
            }



            // Only this line turns the check back on, so an exception thrown before it outside the
            // write's try leaves the check turned off.
            NSApplication.CheckForIllegalCrossThreadCalls = true;


        }

    }
}
