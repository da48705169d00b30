/*
 * Wraps a RichTextBox that holds one essay answer and tracks every edit made to it. Key handlers,
 * paste, cut, special-character and page-break insertion each build a clsUndo record, push it onto
 * the Undo_Redo store and pass it to Log. EBBUndo and EBBRedo take records back out, rewrite the
 * text and log only a marker entry. MPageNumber and numberOfManualPageBreaks are adjusted whenever
 * the text being replaced is exactly the page-break marker. runBackup alternates between saving
 * the essay RTF and saving the log, with optional encryption. The internal cut/paste buffer can be
 * mirrored through GlobalApplicationSettings so that another essay box can paste it.
 */
using DorreLia.Generic;
using DorreLia.SpellCheck;
using DorreLia.Utilities;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DorreLia
{
    /// <summary>
    /// The essay answer box of the test window.
    /// Inherits From: UserControl
    /// </summary>
    /// <remarks>
    /// <para>Records every change to the essay in a key log, keeps undo/redo stacks, manages manual page breaks
    /// and backs up the essay text and the log.</para>
    /// </remarks>
    public class ucEssayBox : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raised from RTB_TextChanged after the undo and page-break bookkeeping for a text change
        /// has run.
        /// </summary>
        public event EssayBoxTextChange UpdateTextChangeQuestionInformation_Event;
        /// <summary>
        /// Raised on each selection change of the inner box, including selections this class makes
        /// itself.
        /// </summary>
        public event EssayBoxSelectionChange UpdateSelectedQuestionInformation_Event;
        /// <summary>
        /// Raised from RTB_KeyDown on Ctrl+F, but only while enableFind is true.
        /// </summary>
        public event FireFindFunction FireFindFunction_Event;
        /// <summary>
        /// Raised from RTB_KeyUp and from RTB_MouseClick so listeners can refresh caret-dependent
        /// figures such as the column, line and page numbers.
        /// </summary>
        public event EssayBoxCursorMove UpdateCursorMoveQuestionInformation_Event;
        public delegate void EssayBoxSelectionChange();
        public delegate void EssayBoxTextChange();
        public delegate void FireFindFunction();
        public delegate void EssayBoxCursorMove();
        /// <summary>
        /// Supplies the backup file base name, the word and character limits, the spell-check flag,
        /// the copy/paste permission, the exam type and the backup time stamp that runBackup
        /// updates.
        /// </summary>
        private ExamInformation pExamInformation;
        private Log pLog;
        /// <summary>
        /// Used as a store of edit records: assigning Undo records an edit, and reading Undo in
        /// EBBUndo, or Redo in EBBRedo, yields the record to apply.
        /// </summary>
        private Undo_Redo pUndoRedo;
        /// <summary>
        /// Keeps the lines that hold manual page breaks; its PageBreakCount is subtracted in the
        /// word and character counts, and its line data drives GetPageNumbers and the caret
        /// snapping in RTB_Click and RTB_KeyUp.
        /// </summary>
        private MPageNumber mManagePageBreaks;
        /// <summary>
        /// Remembers the start, length and colours of the single highlighted range, so
        /// UnHighlightTheWord can find it again after the caret has moved.
        /// </summary>
        private HighlightedWord highlightedWord;
        /// <summary>
        /// Source name passed to ErrorLog.RecordError by each handler that catches an exception.
        /// </summary>
        private string CLASS_NAME = "Exam Box";
        /// <summary>
        /// Equals the length of pageBreakText: 8 underscores, the 12 characters of
        /// "&lt;PAGE_BREAK&gt;" and 8 more underscores. It is used to select a whole marker and to
        /// take markers out of the character count.
        /// </summary>
        private const int manualPageCharacterCount = 28;
        private const int manualPageLineCount = 3;
        /// <summary>
        /// A selection whose text equals this string exactly is treated as a page break being
        /// removed or replaced, and the page-break bookkeeping is adjusted.
        /// </summary>
        private const string pageBreakText = "________<PAGE_BREAK>________";
        private RichTextBox RTB;
        private IContainer components = null;

        /// <summary>
        /// True when the buffer was filled by a copy. TextPaste keeps a copied buffer for further
        /// pastes but clears a cut buffer after one paste.
        /// </summary>
        private bool blnCopy = false;
        /// <summary>
        /// Set by EBBUndo and EBBRedo before they change the text, so the TextChanged that follows
        /// does not empty the redo stack; RTB_TextChanged resets it.
        /// </summary>
        private bool isUndo = false;
        /// <summary>
        /// Internal paste buffer: the RTF is what TextPaste inserts, while the plain text is
        /// logged, compared with the marker and used by EnablePaste.
        /// </summary>
        private string gstrCutPasteRTF = "";
        private string gstrCutPasteText = "";
        /// <summary>
        /// Toggled by runBackup on routine calls so that essay and log backups take turns.
        /// </summary>
        private bool isKeyLogBackUp = false;
        /// <summary>
        /// Both backup names are fixed in the constructor from the exam backup base name and the
        /// zero-based question number.
        /// </summary>
        private string pBackupLogFileName = "";
        private string pBackupCurrentFileName = "";

        /// <summary>
        /// Warning flags are only refreshed as a side effect of computing the counts, so a caller
        /// must read WordCount or CharacterCount before reading the matching warning.
        /// </summary>
        private bool wordCountWarning = false;
        private bool charaterCountWarning = false;
        private bool enableFind = false;
        /// <summary>
        /// Incremented by InsertPageBreak and decremented, never below zero, when a selection equal
        /// to the marker is replaced or deleted.
        /// </summary>
        private int numberOfManualPageBreaks = 0;
        /// <summary>
        /// Used in the right-margin formula; it stays zero until SetDPISetting is assigned, so the
        /// margin computed in the constructor uses a DPI factor of 0.04.
        /// </summary>
        private int pDPISetting = 0;

        /// <summary>
        /// QNumber is zero-based. For a base name "B" and QNumber 0 the files are "B--0-log.exm"
        /// and "B--0-current.exm", while the log title reads "... 1 of N ...".
        /// </summary>
        public ucEssayBox(int QNumber, ExamInformation pExamInformation, string questionNamingUpperCase)
        {
            if (SystemInformation.HighContrast)
            {
                this.ForeColor = SystemColors.WindowText;
                this.BackColor = SystemColors.Window;
            }
            InitializeComponent();
            if (SystemInformation.HighContrast)
            {
                this.BackColor = SystemColors.Window;
                this.ForeColor = SystemColors.WindowText;
            }
            this.pExamInformation = pExamInformation;
            pUndoRedo = new Undo_Redo();
            mManagePageBreaks = new MPageNumber();
            pBackupLogFileName = this.pExamInformation.BackupFileName + "--" + QNumber.ToString() + "-log.exm";
            pBackupCurrentFileName = this.pExamInformation.BackupFileName + "--" + QNumber.ToString() + "-current.exm";
            // The exam's recovery flag is passed to Log together with the backup log name and a
            // readable title built from the question naming, question position, student and exam
            // id.
            pLog = new Log(pBackupLogFileName, questionNamingUpperCase + " " + (QNumber + 1).ToString() + " of " + this.pExamInformation.NumberOfEssayQuestion.ToString() +
                " for " + this.pExamInformation.StudentID + " - EBB Exam Number " + this.pExamInformation.GetEBBExamID, pExamInformation.IsExamRecovery);
            highlightedWord = new HighlightedWord();
            // Replaces the 12-point font set in InitializeComponent with 10-point Courier New; the
            // FontChanged handler attached next forces that font back after any later font change.
            RTB.Font = new Font("Courier New", 10);
            RTB.FontChanged += new EventHandler(RTB_FontChanged);
            // Margin = width of "W" × (DPI + 4) / 100 × 49.5 × zoom. With a "W" 8 pixels wide, DPI
            // 0 and zoom 1 that gives 8 × 0.04 × 49.5 = 15.84, truncated to 15; with DPI 96 it
            // gives 396.
            RTB.RightMargin = (int)(TextWidth("W", RTB.Font) * ((pDPISetting + 4) / 100f) * (49.5 * RTB.ZoomFactor));
        }

        /// <summary>
        /// Any change to the box's font is undone by setting 10-point Courier New again, so the
        /// essay keeps one face and size.
        /// </summary>
        private void RTB_FontChanged(object sender, EventArgs e)
        {
            RTB.Font = new Font("Courier New", 10);
        }

        public bool WordCountWarning => wordCountWarning;
        public bool CharaterCountWarning => charaterCountWarning;
        /// <summary>
        /// Calls GetWordCount2, which also refreshes wordCountWarning when a word limit is set and
        /// subtracts one word per registered page break.
        /// </summary>
        public int WordCount => GetWordCount2(RTB.Text);
        public int SelectedWordCount => GetSelectedWordCount(RTB.SelectedText);
        /// <summary>
        /// Calls GetCharacterCount2, which refreshes charaterCountWarning and may call
        /// RescanForPageBreaks when the adjusted count turns negative.
        /// </summary>
        public int CharacterCount =>  GetCharacterCount2();
        /// <summary>
        /// Column and both line figures are 1-based; they come from GetCurrentColumn,
        /// GetCurrentLine and GetTotalLineCount.
        /// </summary>
        public int CurrentColumn => GetCurrentColumn();
        public int CurrentLineNumber => GetCurrentLine();
        public int TotalLineNumber => GetTotalLineCount();
        /// <summary>
        /// Assigning EssayText or EssayRichText replaces the whole content and raises TextChanged,
        /// which clears the redo stack.
        /// </summary>
        public string EssayText { get => RTB.Text; set => RTB.Text = value; }
        public string EssayRichText { get => RTB.Rtf; set => RTB.Rtf = value; }
        public string GetBackupFileName => pBackupCurrentFileName;
        public string GetBackupLogFileName => pBackupLogFileName;
        public int GetTextLength => RTB.TextLength;
        public int GetSelectedTextLength => RTB.SelectionLength;
        public int GetSelectedTextStart => RTB.SelectionStart;
        /// <summary>
        /// Accepts zoom levels 10 to 20, mapped in SetRightMarginSize; any other value falls back
        /// to zoom 1.
        /// </summary>
        public int SetZoomFactor { set => SetRightMarginSize(value); }
        /// <summary>
        /// Only stores the value; the margin is recomputed when SetZoomFactor is next given 10 or
        /// an unlisted level.
        /// </summary>
        public int SetDPISetting { set => pDPISetting = value; }
        public bool IsWordHighlighted => highlightedWord.IsWordHighlighted;
        /// <summary>
        /// Looks at the internal buffer, not at the system clipboard, which TextPasteFromClipboard
        /// reads instead.
        /// </summary>
        public bool EnablePaste => !string.IsNullOrEmpty(gstrCutPasteText);
        public bool EnableCutCopy => RTB.SelectionLength > 0; 
        public bool SelectedTextBold => RTB.SelectionFont.Bold;
        public bool SelectedTextItalics => RTB.SelectionFont.Italic;
        public bool SelectedTextUnderline => RTB.SelectionFont.Underline;
        /// <summary>
        /// Counts come straight from the Undo_Redo store that the edit handlers fill.
        /// </summary>
        public bool UndoAvailable => pUndoRedo.getUndoCount > 0;
        public bool RedoAvailable => pUndoRedo.getRedoCount > 0;
        public bool EnableFind { set => enableFind = value; }

        /// <summary>
        /// Passes the 1-based caret line and total line count to MPageNumber, which returns both
        /// page figures.
        /// </summary>
        public void GetPageNumbers(out int totalPages, out int currentPage)
        {
            mManagePageBreaks.CalculatePageNumbers(GetCurrentLine(), GetTotalLineCount(), out totalPages, out currentPage);
        }

        public void ScrollToCaret()
        {
            this.RTB.ScrollToCaret();
        }

        /// <summary>
        /// Replaces a word in the essay and records the change. 
        /// </summary>
        /// <param name="startPosition">The first character of word to be replaced</param>
        /// <param name="wordLength">The length of the word to replace</param>
        /// <param name="replacementWord">The word in the dictionary to replace with</param>
        public void ReplaceWord(int startPosition, int wordLength, string replacementWord)
        {
            clsUndo undoObject = new clsUndo();
            RTB.SelectionStart = startPosition;
            RTB.SelectionLength = wordLength;
            undoObject.lStart = startPosition;
            undoObject.sAddText = replacementWord;
            // The replaced text is read before SelectedText is overwritten, so the record holds
            // both the old and the new word for undo and for the log.
            undoObject.sDelText = RTB.SelectedText;
            RTB.SelectedText = replacementWord;
            // ModifyType is left at the clsUndo default for a word replacement.
            pUndoRedo.Undo = undoObject;
            pLog.LogChange(undoObject);
        }

        /// <summary>
        /// Works on the raw RTF string with string.Replace, so every occurrence of wordToReplace
        /// anywhere in the markup is changed, case-sensitively; no undo record or log entry is
        /// made.
        /// </summary>
        public void ReplaceAllWords(string wordToReplace, string replacementWord)
        {
            string function = "Replace All Words";

            try
            {
                RTB.Rtf = RTB.Rtf.Replace(wordToReplace,replacementWord);
            }
            catch (Exception e)
            {
                // On any exception the error is recorded and the method returns without further
                // action.
                ErrorLog.RecordError(CLASS_NAME, function, e.Message, false);
                return;
            }
        }

        /// <summary>
        /// Writes a time stamp to the keylogger
        /// </summary>
        /// <param name="leaving">Leaving the screen</param>
        /// <param name="opening">Opening the Screen</param>
        public void WriteTimeStamp(bool leaving, bool opening)
        {
            string valueToLog = "";
            if (leaving)
            {
                valueToLog = "C";
            }
            if (opening)
            {
                valueToLog = "O";
            }
            clsUndo pUndoObject = new clsUndo();
            pUndoObject.ModifyType = 99;
            // "hh" is a 12-hour clock with no AM/PM marker, so 14:05:09 is logged as "02:05:09".
            pUndoObject.sAddText =DateTime.Now.ToString("hh:mm:ss", CultureInfo.InvariantCulture);
            pUndoObject.lStart = 0;
            pUndoObject.sDelText = valueToLog;
            pLog.LogChange(pUndoObject);
        }

        /// <summary>
        /// Levels 11 to 20 add 0.125 to the zoom per step, except that 16 and 17 both give 1.75.
        /// Only level 10 and the default branch recompute RightMargin; the other levels keep the
        /// margin last computed.
        /// </summary>
        private void SetRightMarginSize(int RTBZoomSize)
        {
            switch (RTBZoomSize)
            {
                case 10:
                    RTB.ZoomFactor = 1;
                    RTB.RightMargin = (int)(TextWidth("W", RTB.Font)*((pDPISetting+4)/100f) * (49.5 * RTB.ZoomFactor));
                    break;
                case 11:
                    RTB.ZoomFactor = 1.125F;
                    break;
                case 12:
                    RTB.ZoomFactor = 1.25F;
                    break;
                case 13:
                    RTB.ZoomFactor = 1.375F;
                    break;
                case 14:
                    RTB.ZoomFactor = 1.5F;
                    break;
                case 15:
                    RTB.ZoomFactor = 1.625F;
                    break;
                case 16:
                    RTB.ZoomFactor = 1.75F;
                    break;
                case 17:
                    RTB.ZoomFactor = 1.75F;
                    break;
                case 18:
                    RTB.ZoomFactor = 1.875F;
                    break;
                case 19:
                    RTB.ZoomFactor = 2F;
                    break;
                case 20:
                    RTB.ZoomFactor = 2.125F;
                    break;
                default:
                    RTB.ZoomFactor = 1;
                    RTB.RightMargin = (int)(TextWidth("W", RTB.Font) * ((pDPISetting + 4) / 100f) * (49.5 * RTB.ZoomFactor));
                    break;
            }//end switch
        }

        /// <summary>
        /// Measures with a Graphics created from a 1×1 bitmap, so no visible surface is needed;
        /// both objects are disposed before the width is returned.
        /// </summary>
        private float TextWidth(string text, Font f)
        {
            float width = 0;
            using (Bitmap b = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    width = g.MeasureString(text, f).Width;
                }
            }
            return width;
        }

        /// <summary>
        /// Clears any earlier highlight first, so at most one range is coloured; the new range is
        /// left selected with the highlight back colour applied.
        /// </summary>
        public void HighlightTheWord(int highlightStart,int highlightLenght)
        {
            if (highlightedWord.IsWordHighlighted) UnHighlightTheWord();
            RTB.SelectionStart = highlightStart;
            RTB.SelectionLength = highlightLenght;
            highlightedWord.StartPosition = highlightStart;
            highlightedWord.HighlightedLength = highlightLenght;
            RTB.SelectionBackColor = highlightedWord.HighlightColor;
            highlightedWord.IsWordHighlighted = true;
        }

        /// <summary>
        /// Reselects the stored range and widens it by 2 characters when more than 3 characters
        /// follow it, otherwise up to the end. With 20 characters and a word at 5 of length 4, 20
        /// &gt; 12 so the length becomes 6; a word at 14 of length 4 gives 20 - 14 = 6.
        /// </summary>
        public void UnHighlightTheWord()
        {
            if (highlightedWord.IsWordHighlighted)
            {
                RTB.SelectionStart = highlightedWord.StartPosition;
                RTB.SelectionLength = highlightedWord.HighlightedLength;
                if (RTB.TextLength > RTB.SelectionLength + RTB.SelectionStart + 3)
                {
                    RTB.SelectionLength = RTB.SelectionLength + 2;
                }
                else
                {
                    RTB.SelectionLength = RTB.TextLength - RTB.SelectionStart;
                }
                RTB.SelectionBackColor = highlightedWord.UnHighlightColor;
                highlightedWord.IsWordHighlighted = false;
            }
        }

        public void UnSelectText()
        {
            RTB.SelectionLength = 0;
        }

        /// <summary>
        /// Sets IsFind so that the next mouse click or entry into the box removes the find
        /// highlight or selection. Searching starts one past the current selection start, so
        /// repeated calls move forward through the matches.
        /// </summary>
        public bool FindWord(bool startBeginning, string word)
        {
            GlobalApplicationSettings.IsFind = true;
            int startFind = 0;
            int textSize = RTB.TextLength;
            if (!startBeginning) startFind = (RTB.SelectionStart) + 1;
            // When the start lies past the end of the text the search ends with no match.
            if (startFind > textSize) return false;
            int indexStart = 0;

            // Case sensitivity comes from the global setting, not from a parameter.
            if(GlobalApplicationSettings.CaseSensitive)
            {
                indexStart = RTB.Find(word, startFind, RichTextBoxFinds.MatchCase);
            }
            else
            {
                indexStart = RTB.Find(word, startFind, RichTextBoxFinds.None);
            }

            // Returns false on no match and leaves the selection unchanged; on a hit the word is
            // highlighted, selected and scrolled into view.
            if (indexStart < 0) return false;
            else
            {
                // The hit starts where Find says and is as long as the word (Mono's Find does not
                // select it, as Windows' does).
                HighlightTheWord(indexStart, word.Length);
                ScrollToCaret();
            }
            return true;
        }

        /// <summary>
        /// Loads an autosaved file containing rtf text
        /// </summary>
        public void loadExamTextFile(string textFileExamName)
        {
            loadExamTextFile(textFileExamName, false, "");
        }

        /// <summary>
        /// The encrypted branch has no try/catch, so decryption or RTF errors go to the caller. The
        /// plain branch tries rich text, then the default LoadFile, then plain text, and records
        /// each failure before trying the next.
        /// </summary>
        public void loadExamTextFile(string textFileExamName,bool isEncrypted,string pDecryptionKey)
        {
            string function = "Load Exam Recovery File";
            if(isEncrypted)
                        {
                string IDString = Path.GetFileName(textFileExamName);
                // The key is built from the three characters of the file name that start at index
                // 8, plus the given key, the same way backupExamBox builds it. A file name shorter
                // than 11 characters makes Substring throw.
                IDString = IDString.Substring(8, 3);
                DorreLia.Logic.Decryption pDecryption = new Logic.Decryption(IDString + pDecryptionKey);
                string decryptedText = pDecryption.DecryptTextFromFile(textFileExamName);
                RTB.Rtf = decryptedText;
            }
            else
            {
                try
                {
                    RTB.LoadFile(textFileExamName, RichTextBoxStreamType.RichText);
                }
                catch (Exception e)
                {
                    ErrorLog.RecordError(CLASS_NAME, function, e.Message, false);
                    try
                    {
                        RTB.LoadFile(textFileExamName);
                    }
                    catch (Exception e1)
                    {
                        ErrorLog.RecordError(CLASS_NAME, function + " - no format", e1.Message, false);
                        try
                        {
                            RTB.LoadFile(textFileExamName, RichTextBoxStreamType.PlainText);
                        }
                        catch (Exception e2)
                        {
                            ErrorLog.RecordError(CLASS_NAME, function + " - plainText", e2.Message, false);
                            try
                            {
                                // When all loads fail, the raw file text is written to an
                                // encrypted ".enc" copy with the bare key, and the box is not
                                // filled.
                                string examText = System.IO.File.ReadAllText(textFileExamName);
                                Logic.Encryption pEncryption = new Logic.Encryption(pDecryptionKey);
                                pEncryption.EncryptTextToFile(examText, System.IO.Path.ChangeExtension(textFileExamName, ".enc"));
                            }
                            catch (Exception e3)
                            {
                                ErrorLog.RecordError(CLASS_NAME, function + " - ProtectBackup", e3.Message, false);
                            }
                        }
                    }
                }
                // Selecting all and then setting the length to zero leaves the caret at position 0
                // with nothing selected.
                RTB.SelectAll();
                RTB.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Inserts a special charactewr into the richtextbox               
        /// </summary>
        /// <param name="specialCharacter">A string that represents the character</param>
        public void InsertSpecialCharacter(string specialCharacter)
        {
            clsUndo modification = new clsUndo();
            modification.lStart = RTB.SelectionStart;
            modification.sAddText = specialCharacter;
            modification.sDelText = RTB.SelectedText;
            // Overwriting a selected marker unregisters that page break before the marker text
            // disappears.
            if (modification.sDelText == pageBreakText)
            {
                mManagePageBreaks.ManagePageBreaks(GetCurrentLine(), GetTotalLineCount(), true);
                if (numberOfManualPageBreaks > 0) numberOfManualPageBreaks--;
            }
            // 0 marks a plain insertion and 2 an insertion that replaces a selection, the same
            // rule RTB_KeyPress and both paste methods use.
            modification.ModifyType = modification.sDelText == "" ? 0 : 2;
            pUndoRedo.Undo = modification;
            pLog.LogChange(modification);
            // The new character is set to black, or to the window text colour under high contrast,
            // rather than keeping the colour at the caret.
            if(SystemInformation.HighContrast) RTB.SelectionColor = SystemColors.WindowText; else RTB.SelectionColor = Color.Black;
            RTB.SelectedText = specialCharacter;
        }

        /// <summary>
        /// Manually inserts a page break
        /// </summary>
        public void InsertPageBreak()
        {
            clsUndo modification = new clsUndo();
            modification.lStart = RTB.SelectionStart;
            modification.sAddText = Environment.NewLine + Environment.NewLine + pageBreakText + Environment.NewLine + Environment.NewLine;
            modification.sDelText = RTB.SelectedText;
            if (modification.sDelText == pageBreakText)
            {
                mManagePageBreaks.ManagePageBreaks(GetCurrentLine(), GetTotalLineCount(), true);
                if (numberOfManualPageBreaks > 0)numberOfManualPageBreaks--;
            }
            modification.ModifyType = modification.sDelText == "" ? 0 : 2;
            // The font is set to Courier New 10 before the insertion, and again after it, so text
            // typed after the break uses the essay font.
            RTB.SelectionFont = new Font("Courier New", 10);
            pUndoRedo.Undo = modification;
            pLog.LogChange(modification);
            // The marker is inserted as RTF so that it appears centered between blank lines in
            // Courier New. (Mono's RTF reader needs the font table closed without spaces.)
            RTB.SelectedRtf = @"{\rtf1\ansi\deff0\nouicompat{\fonttbl{\f0\fnil\fcharset0 Courier New;}} \f0\fs20\lang9\line\par \qc " + 
                @"________<PAGE_BREAK>________ \par \par}";
            RTB.SelectionFont = new Font("Courier New", 10);

            // The counter and MPageNumber are updated after insertion, when the caret already sits
            // below the new marker; the line just above the caret is registered.
            numberOfManualPageBreaks++;
            mManagePageBreaks.AddPageBreak(GetCurrentLine()-1);
        } 

        /// <summary>
        /// Toggles the given font style on the selected text
        /// </summary>
        public void SetFontStyle(FontStyle fontStyleType, int modifyType)
        {
            // When the selection mixes fonts the box reports no SelectionFont and nothing is done
            // or logged.
            if (RTB.SelectionFont != null)
            {
                clsUndo modification = new clsUndo();
                modification.lStart = RTB.SelectionStart;
                modification.ModifyType = modifyType;
                if (RTB.SelectionLength > 0)
                {
                    // sAddText holds the selection length as text and is set only when something
                    // is selected; the change is logged but not pushed for undo.
                    modification.sAddText = RTB.SelectionLength.ToString();
                }
                FontStyle fontStyle = RTB.SelectionFont.Style;
                switch (fontStyleType)
                {

                    case FontStyle.Bold:
                        if (RTB.SelectionFont.Bold)
                        {
                            fontStyle &= ~fontStyleType;
                        }
                        else
                        {
                            fontStyle |= fontStyleType;
                        }
                        break;
                    case FontStyle.Italic:
                        if (RTB.SelectionFont.Italic)
                        {
                            fontStyle &= ~fontStyleType;
                        }
                        else
                        {
                            fontStyle |= fontStyleType;
                        }
                        break;
                    case FontStyle.Strikeout:
                        if (RTB.SelectionFont.Strikeout)
                        {
                            fontStyle &= ~fontStyleType;
                        }
                        else
                        {
                            fontStyle |= fontStyleType;
                        }
                        break;
                    case FontStyle.Underline:
                        if (RTB.SelectionFont.Underline)
                        {
                            fontStyle &= ~fontStyleType;
                        }
                        else
                        {
                            fontStyle |= fontStyleType;
                        }
                        break;
                    // Combined flags, and any other value, leave the style unchanged, but the font
                    // is still rebuilt and the change logged.
                    case FontStyle.Bold | FontStyle.Italic:
                        break;
                    default:
                        break;
                }

                RTB.SelectionFont = new Font(new Font("Courier New", 10), fontStyle);
                pLog.LogChange(modification);
            }
        }

        /// <summary>
        /// 1 is left, 2 centre and 3 right; any other value changes nothing but still logs a record
        /// with the default ModifyType. Alignment changes are not pushed for undo.
        /// </summary>
        public void SetAlignment(int pLocation)
        {
            clsUndo modification = new clsUndo();
            modification.lStart = RTB.SelectionStart;

            switch (pLocation)
            {
                case 1:
                    modification.ModifyType = (int)GlobalApplicationSettings.ModifyTypes.LeftAlign;
                    RTB.SelectionAlignment = HorizontalAlignment.Left;
                    break;
                case 2:
                    modification.ModifyType = (int)GlobalApplicationSettings.ModifyTypes.CenterAlign;
                    RTB.SelectionAlignment = HorizontalAlignment.Center;
                    break;
                case 3:
                    modification.ModifyType = (int)GlobalApplicationSettings.ModifyTypes.RightAlign;
                    RTB.SelectionAlignment = HorizontalAlignment.Right;
                    break;
            }
            pLog.LogChange(modification);
        }

        public void RTB_Click(object sender, System.EventArgs e)
        {
            // When the caret lands on a page-break line, the first 28 characters of that line, the
            // whole marker, are selected. The 1-based line minus one gives the 0-based index
            // GetFirstCharIndexFromLine expects.
            if (mManagePageBreaks.IsEditingPageBreak(GetCurrentLine()))
            {
                if (RTB.SelectedText != pageBreakText)
                {
                    RTB.SelectionStart = RTB.GetFirstCharIndexFromLine(GetCurrentLine() - 1);
                    RTB.SelectionLength = manualPageCharacterCount;
                }

            }

            // MPageNumber is updated with the caret line and total line count after each click.
            mManagePageBreaks.ManagePageBreaks(GetCurrentLine(), GetTotalLineCount(), false);
        }

        /// <summary>
        /// Logs characters as they are typed. KeyPress fires before the character enters the box,
        /// so lStart and the replaced selection reflect the state before the keystroke. Backspace
        /// is logged in RTB_KeyDown, and control characters other than Enter (13) and Tab (9) are
        /// not logged.
        /// </summary>
        public void RTB_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            string function = "Key Press";
            try
            {
                int KeyAsc = Convert.ToInt32(e.KeyChar);
                clsUndo modification = new clsUndo();
                //Disabling BackSpace live logging. Moved to key down function.

                if (KeyAsc == 8)
                {
                }
                else if (KeyAsc < 32 && KeyAsc != 13 && KeyAsc != 9)
                {
                    // don't record this. these are control characters, not part of the essay.
                }
                else
                {

                    modification.lStart = RTB.SelectionStart;
                    if (KeyAsc == 13)
                    {
                        // Enter is recorded as Environment.NewLine; EBBUndo turns CRLF into a
                        // single line feed before comparing, because the box holds single line
                        // feeds.
                        modification.sAddText = Environment.NewLine;
                    }
                    else
                    {
                        modification.sAddText = e.KeyChar.ToString();
                    }
                    modification.sDelText = RTB.SelectedText;
                    if (modification.sDelText == pageBreakText)
                    {
                        // Typing over a selected marker resets its colour and unregisters the
                        // break.
                        RTB.SelectionColor = SystemColors.WindowText;
                        mManagePageBreaks.ManagePageBreaks(GetCurrentLine(), GetTotalLineCount(), true);
                        if (numberOfManualPageBreaks > 0) numberOfManualPageBreaks--;
                    }

                    modification.ModifyType = modification.sDelText == "" ? 0 : 2;

                    pUndoRedo.Undo = modification;

                    pLog.LogChange(modification);


                }//end keyasc>32
            }//end try
            catch (Exception err)
            {
                ErrorLog.RecordError(CLASS_NAME, function, err.Message, false);
            }
        }//end rtb_keypress

        /// <summary>
        /// Runs before KeyPress and logs Backspace, Delete, Ctrl+V and Ctrl+X, and dispatches
        /// Ctrl+Z, Ctrl+Y and Ctrl+F. Alt and Shift+Alt combinations, and Ctrl with 1, 2 or the
        /// plus key, are swallowed.
        /// </summary>
        public void RTB_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            string function = "Key Down";
            try
            {
                if (e.Modifiers == Keys.Alt || e.Modifiers.ToString() == "Shift, Alt")
                {
                    e.Handled = true;
                    return;
                }
                if (e.Modifiers == Keys.Control && (e.KeyCode == Keys.D1 || e.KeyCode == Keys.D2 || e.KeyCode == Keys.Oemplus))
                {
                    e.Handled = true;
                    return;
                }
                int KeyAsc = Convert.ToInt32(e.KeyCode);
                clsUndo modification = new clsUndo();

                int StartOrStop = 0; // -1 is Backspace Key, 1 is Delete Key.

                // While spell check is active nothing is logged and no highlight is cleared; key
                // codes above 127 are ignored after the highlight is cleared.
                if (pExamInformation.isSpellCheckActive) return;
                UnHighlightTheWord();

                if (KeyAsc > 127) return;

                // With the whole marker selected, code 37 moves the selection start back 1 and
                // code 39 moves it forward 30, before the key's own action is applied.
                if (RTB.SelectedText == pageBreakText)
                {
                    switch (KeyAsc)
                    {
                        case 37:
                            RTB.SelectionStart = RTB.SelectionStart - 1;
                            break;
                        case 39:
                            RTB.SelectionStart = RTB.SelectionStart + 30;
                            break;
                    }
                }//end if selectedtext == pagebreak
                // MPageNumber is told whether this key has code 46 and its undo line is reset on
                // each key that gets this far.
                if (KeyAsc == 46)
                {
                    mManagePageBreaks.LastKeyDelete = true;
                }
                else
                {
                    mManagePageBreaks.LastKeyDelete = false;
                }
                mManagePageBreaks.UndoLine = 0;
                RTB.Focus();

                //if the modifier key is the Ctrl key then make the KeyAscii = 0 becasue
                //we don't want ctrl-v to register as a v getting pushed
                if (e.Modifiers == Keys.Control)
                {
                    KeyAsc = 0;
                }
                //Ignore them

                if (IsMoveKey((Keys)e.KeyCode))
                {
                    return;
                }//end if

                if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                {
                    if (e.KeyCode == Keys.Back)
                    {
                        StartOrStop = -1;
                        modification.ModifyType = (int)GlobalApplicationSettings.ModifyTypes.BackSpace;
                    }
                    else
                    {
                        StartOrStop = 1;
                        modification.ModifyType = (int)GlobalApplicationSettings.ModifyTypes.DeleteText;
                    }
                    // lStart is the caret before the key acts; for a single Backspace it is one
                    // past the removed character, which is why EBBUndo steps back one for such
                    // records.
                    modification.lStart = RTB.SelectionStart;
                    // Backspace at the very start or Delete at the very end with nothing selected
                    // removes nothing, so no record is made.
                    if ((StartOrStop == -1 && RTB.SelectionStart == 0 && RTB.SelectionLength == 0) || (StartOrStop == 1 && RTB.SelectionStart == RTB.TextLength && RTB.SelectionLength == 0))// return and do nothing.
                    {
                        return;
                    }
                    else
                    {
                        if (RTB.SelectionLength > 0)
                        {
                            modification.sDelText = RTB.SelectedText;
                            if (modification.sDelText == pageBreakText)
                            {
                                RTB.SelectionColor = SystemColors.WindowText;
                                mManagePageBreaks.ManagePageBreaks(GetCurrentLine(), GetTotalLineCount(), true);
                                if (numberOfManualPageBreaks > 0) numberOfManualPageBreaks--;
                            }
                        }
                        else
                        {
                            // With no selection, the one character that is about to be removed is
                            // selected so it can be logged: the one before the caret for Backspace
                            // and the one after it for Delete.
                            RTB.Select(StartOrStop == -1 ? RTB.SelectionStart - 1 : RTB.SelectionStart, 1);
                            modification.sDelText = RTB.SelectedText;
                        }
                    }//end if-else

                    pUndoRedo.Undo = modification;
                    pLog.LogChange(modification);
                }//end if backspace

                if (e.Modifiers == Keys.Control && e.KeyCode != Keys.ControlKey)
                {
                    switch (e.KeyCode)
                    {
                        // With ShortcutsEnabled off, the box does not paste on its own, so the
                        // clipboard text is logged and inserted here as plain text, replacing the
                        // selection.
                        case Keys.V:
                            modification.lStart = RTB.SelectionStart;
                            modification.sAddText = Clipboard.GetText();
                            modification.sDelText = RTB.SelectedText;
                            modification.ModifyType = (int)GlobalApplicationSettings.ModifyTypes.PasteText;
                            pUndoRedo.Undo = modification;
                            pLog.LogChange(modification);
                            RTB.SelectedText = modification.sAddText;
                            KeyAsc = 0;
                            break;
                        case Keys.X:
                            // Cut is logged and pushed for undo here; the text itself is not
                            // removed in this branch.
                            modification.lStart = RTB.SelectionStart;
                            modification.sDelText = RTB.SelectedText;
                            modification.ModifyType = (int)GlobalApplicationSettings.ModifyTypes.CutText;
                            pUndoRedo.Undo = modification;
                            pLog.LogChange(modification);
                            break;
                        case Keys.Z:
                            EBBUndo();
                            KeyAsc = 0;
                            break;
                        case Keys.Y:
                            EBBRedo();
                            KeyAsc = 0;
                            break;
                        case Keys.F:
                            if (enableFind)
                            {
                                FireFindFunction_Event?.Invoke();
                            }
                            break;
                    }
                }
            }
            catch (Exception err)
            {
                ErrorLog.RecordError(CLASS_NAME, function, err.Message, false);
            }
        }

        /// <summary>
        /// Swallows Alt combinations first, then, unless spell check is active, snaps the caret
        /// onto a whole marker as RTB_Click does, updates MPageNumber and raises the cursor-move
        /// event.
        /// </summary>
        public void RTB_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            string function = "Key Up";

            if (e.Modifiers == Keys.Alt || e.Modifiers.ToString() == "Shift, Alt")
            {
                e.Handled = true;
                return;
            }

            try
            {
                if (pExamInformation.isSpellCheckActive) return;
                if (mManagePageBreaks.IsEditingPageBreak(GetCurrentLine()))
                {
                    if (RTB.SelectedText != pageBreakText)
                    {
                        RTB.SelectionStart = RTB.GetFirstCharIndexFromLine(GetCurrentLine() - 1);
                        RTB.SelectionLength = manualPageCharacterCount;
                    }

                }
                mManagePageBreaks.ManagePageBreaks(GetCurrentLine(), GetTotalLineCount(), false);

                UpdateCursorMoveQuestionInformation_Event?.Invoke();
            }
            catch (Exception err)
            {
                ErrorLog.RecordError(CLASS_NAME, function, err.Message, false);
            }
        }

        /// <summary>
        /// Controls the backup of information for the times that runBackUp is called
        /// </summary>
        public bool runBackup(bool switchingTabs, DateTime lastKeyLogBackup)
        {
            return runBackup(switchingTabs, lastKeyLogBackup, false, "");
        }

        /// <summary>
        /// Gets the text of the Log file, decrypting it if it is encrypted.
        /// </summary>
        /// <param name="isEncrypted">Is the log file encrypted.</param>
        /// <param name="decryptionKey">Key, used for decryption.</param>
        /// <returns>The log text</returns>
        public string GetLogFile(bool isEncrypted, string decryptionKey)
        {
            return pLog.getLogText(isEncrypted, decryptionKey);
        }
        /// <summary>
        /// Switching tabs saves both the essay and the log. Otherwise calls alternate: the first
        /// saves the essay and sets the flag, the next saves the log and clears it, and so on. The
        /// result is the log-save result, false when only the essay was saved; BackUpTime is
        /// updated on each call.
        /// </summary>
        public bool runBackup(bool switchingTabs, DateTime lastKeyLogBackup, bool isEncrypted, string decryptionKey)
        {
            bool logStatus = false;
            if (switchingTabs)
            {
                backupExamBox(isEncrypted, decryptionKey);
                logStatus = pLog.SaveLogThirtySeconds(lastKeyLogBackup, isEncrypted, decryptionKey);
            }
            else
            {
                if (isKeyLogBackUp)
                {
                    isKeyLogBackUp = false;
                    logStatus = pLog.SaveLogThirtySeconds(lastKeyLogBackup, isEncrypted, decryptionKey);
                }
                else
                {
                    backupExamBox(isEncrypted, decryptionKey);
                    isKeyLogBackUp = true;
                }
            }
            pExamInformation.BackUpTime = DateTime.Now;
            return logStatus;
        }

        /// <summary>
        /// Performs the actual backup of the exam box information
        /// </summary>
        private void backupExamBox(bool isEncrypted, string decryptionKey)
        {
            if (isEncrypted)
            {
                string IDString = Path.GetFileName(pBackupCurrentFileName);
                IDString = IDString.Substring(8, 3);
                DorreLia.Logic.Encryption pEncryption = new Logic.Encryption(IDString + decryptionKey);
                pEncryption.EncryptTextToFile(RTB.Rtf, pBackupCurrentFileName);
            }
            else
            {
                // SaveFile writes RTF. For ExamType 2 an extra encrypted ".enc" copy is written
                // with the bare key, the same name and key the last load fallback uses.
                RTB.SaveFile(pBackupCurrentFileName);
                if (pExamInformation.ExamType == 2)
                {
                    encryptOpenBookBackup(pBackupCurrentFileName, decryptionKey);
                }
            }
        }

        private void encryptOpenBookBackup(string fileName, string decryptionKey)
        {
            DorreLia.Logic.Encryption pEncryption = new Logic.Encryption(decryptionKey);
            pEncryption.EncryptTextToFile(RTB.Rtf, Path.ChangeExtension(fileName, ".enc"));
        }

        /// <summary>
        /// Takes the next redo record, selects its deleted text's length at lStart and writes its
        /// added text back. isUndo keeps the following TextChanged from clearing the rest of the
        /// redo stack.
        /// </summary>
        public void EBBRedo()
        {
            clsUndo undoObject = new clsUndo();
            string ctrlAlign = null;
            if (pUndoRedo.getRedoCount < 1)
            {
                return;
            }//end if
            else
            {
                undoObject = pUndoRedo.Redo;
                isUndo = true;
                RTB.SelectionStart = undoObject.lStart;
                RTB.SelectionLength = 0;
                // At column 1 the preceding line is passed to MPageNumber as the undo line.
                if (GetCurrentColumn() == 1)
                {
                    mManagePageBreaks.UndoLine = GetCurrentLine() - 1;
                }//end if

                // If the deleted text would run past the end, the start moves back one so the
                // selection stays inside the text.
                if (RTB.SelectionStart + undoObject.sDelText.Length > RTB.TextLength)
                {
                    RTB.SelectionStart = RTB.SelectionStart - 1;
                }
                RTB.SelectionLength = undoObject.sDelText.Length;
                // A page-break record is rebuilt piece by piece: a newline, a left-aligned
                // newline, the marker in its own colour, then two newlines, after which the
                // earlier alignment is restored and the break registered.
                if (undoObject.sAddText == Environment.NewLine + Environment.NewLine + pageBreakText + Environment.NewLine + Environment.NewLine)
                {
                    ctrlAlign = RTB.SelectionAlignment.ToString();
                    RTB.SelectedText = Environment.NewLine;
                    RTB.SelectionAlignment = HorizontalAlignment.Left;
                    RTB.SelectedText = Environment.NewLine;
                    RTB.SelectionColor = System.Drawing.ColorTranslator.FromOle(12632256);
                    RTB.SelectedText = pageBreakText;
                    RTB.SelectionColor = SystemColors.WindowText;
                    RTB.SelectedText = Environment.NewLine + Environment.NewLine;
                    RTB.SelectionAlignment = (HorizontalAlignment)Enum.Parse(typeof(HorizontalAlignment), ctrlAlign);

                    mManagePageBreaks.AddPageBreak(GetCurrentLine() - 1);
                }
                else
                {
                    RTB.SelectedText = undoObject.sAddText;
                }
                RTB.Focus();
                // Only a Redo marker is logged; the change itself is not repeated in the log.
                pLog.LogChange(new clsUndo { ModifyType = (int)GlobalApplicationSettings.ModifyTypes.Redo });
            }//end if-else
        }//end function

        /// <summary>
        /// Takes the last record, selects the text it added and puts back the text it removed.
        /// Typing "a" at 5 gives lStart 5, added "a", deleted "": position 5 to 6 is selected and
        /// replaced with "", removing the "a".
        /// </summary>
        public void EBBUndo()
        {
            clsUndo undoObject = null;
            undoObject = new clsUndo();
            clsUndo modification = new clsUndo();
            if (pUndoRedo.getUndoCount < 1)
            {
                return;
            }//end if
            else
            {
                isUndo = true;
                undoObject = pUndoRedo.Undo;
                // A single-character Backspace record has lStart one past the removed character,
                // so the caret goes one back before the deleted text is restored.
                if (undoObject.ModifyType == (int)GlobalApplicationSettings.ModifyTypes.BackSpace && undoObject.sDelText.Length < 2)
                {
                    RTB.SelectionStart = undoObject.lStart - 1;
                }//end if
                else
                {
                    RTB.SelectionStart = undoObject.lStart;
                }//end if-else
                RTB.SelectionLength = 0;
                if (GetCurrentColumn() == 1)
                {
                    mManagePageBreaks.UndoLine = GetCurrentLine() - 1;
                }//end if
                // Added text is compared in the box's line-feed form, so Enter recorded as "\r\n"
                // becomes "\n" and selects 1 character, not 2.
                string testAdd = UnMakeStringSafe(undoObject.sAddText);
                RTB.SelectionLength = testAdd.Length;

                if (RTB.SelectedText != testAdd)
                {
                    // When a newline is not found at lStart, positions one and then two characters
                    // earlier are tried, each with length 1.
                    if (undoObject.sAddText == "\r\n")
                    {
                        RTB.SelectionStart = undoObject.lStart - 1;
                        RTB.SelectionLength = 1;

                        if (RTB.SelectedText != testAdd)
                        {
                            RTB.SelectionStart = undoObject.lStart - 2;
                            RTB.SelectionLength = 1;
                        }
                    }
                }

                RTB.SelectedText = undoObject.sDelText;
                if (undoObject.sDelText == pageBreakText)
                {
                    mManagePageBreaks.AddPageBreak(GetCurrentLine());
                    if (numberOfManualPageBreaks > 0) numberOfManualPageBreaks--;
                }

                // Restoring text equal to the internal buffer clears the buffer, so after a cut is
                // undone EnablePaste turns false.
                if (gstrCutPasteRTF != "")
                {
                    if (undoObject.sDelText == gstrCutPasteText)
                    {
                        gstrCutPasteRTF = "";
                        gstrCutPasteText = "";
                    }
                }

                modification.ModifyType = (int)GlobalApplicationSettings.ModifyTypes.Undo;
                pLog.LogChange(modification);
            }//end if-else
        }//end function

        /// <summary>
        /// Turns each CRLF into a line feed: "a\r\nb" (4 characters) becomes "a\nb" (3).
        /// </summary>
        private string UnMakeStringSafe(string pstrInput)
        {
            string functionReturnValue = null;
            functionReturnValue = pstrInput.Replace("\r\n", "\n");
            return functionReturnValue;
        }

        /// <summary>
        /// 1-based: a caret at index 12 on a line starting at index 10 is column 3.
        /// </summary>
        private int GetCurrentColumn()
        {
            return RTB.SelectionStart - RTB.GetFirstCharIndexOfCurrentLine() + 1;
        }

        private int GetCurrentLine()
        {
            return RTB.GetLineFromCharIndex(RTB.SelectionStart) + 1;
        }

        private int GetTotalLineCount()
        {
            return RTB.GetLineFromCharIndex(RTB.TextLength) + 1;
        }

        /// <summary>
        /// Counts non-whitespace characters and plain spaces; tabs and line breaks are not counted.
        /// "ab c\nd" gives 5. Then 28 is subtracted per registered page break, so a marker present
        /// in the text adds nothing net.
        /// </summary>
        private int GetCharacterCount2()
        {
            int iCharCount = 0;
            int returnValue;
            string essayText = this.RTB.Text;

            for (int i = 0; i < essayText.Length; i++)
            {
                char pChar = essayText[i];
                if (!char.IsWhiteSpace(pChar))
                {
                    iCharCount = iCharCount + 1;
                }
                else
                {
                    if (pChar.ToString() == " ")
                    {
                        iCharCount = iCharCount + 1;
                    }
                }
            }
            returnValue = iCharCount - (mManagePageBreaks.PageBreakCount * manualPageCharacterCount);
            // The warning is refreshed only when a character limit is set, using the count after
            // page breaks are subtracted.
            if (pExamInformation.CharacterLimit > 0)
            {
                charaterCountNotice(returnValue);
            }
            // A negative result means more breaks are registered than markers counted, and the
            // markers are rescanned.
            if (returnValue<0)
            {
                RescanForPageBreaks();
            }
            return returnValue;
        }

        /// <summary>
        /// Copy is refused when the exam disallows copy and paste; cut is still allowed. blnCopy is
        /// set before the empty-selection check, so it changes even when nothing is stored.
        /// </summary>
        public void TextCutCopy(bool isCopy)
        {
            if (isCopy)
            {
                if (!pExamInformation.AllCopyAndPaste) return;
            }
            clsUndo modification = new clsUndo();
            blnCopy = isCopy;

            if (RTB.SelectedText.Length == 0)
            {
                return;
            }//end if

            // The buffer keeps both forms: RTF for inserting and plain text for logging and
            // comparison; with global cut/paste on they are also shared for other boxes.
            gstrCutPasteRTF = RTB.SelectedRtf;
            gstrCutPasteText = RTB.SelectedText;

            if (GlobalApplicationSettings.GlobalCutPaste)
            {
                GlobalApplicationSettings.CutPasteRTF = gstrCutPasteRTF;
                GlobalApplicationSettings.CutPasteText = gstrCutPasteText;
                GlobalApplicationSettings.IsCopyText = blnCopy;
            }

            modification.lStart = RTB.SelectionStart;
            modification.sAddText = "";
            modification.sDelText = gstrCutPasteText;
            if (modification.sDelText == pageBreakText)
            {
                mManagePageBreaks.ManagePageBreaks(GetCurrentLine() - 1, GetTotalLineCount(), true);
                if (numberOfManualPageBreaks > 0) numberOfManualPageBreaks--;
            }
            modification.ModifyType = (int)GlobalApplicationSettings.ModifyTypes.DeleteText;
            // Only a cut is pushed for undo, logged as DeleteText and removed from the box; for a
            // copy the record is built but dropped.
            if (!isCopy)
            {
                pUndoRedo.Undo = modification;
                pLog.LogChange(modification);
                RTB.SelectedText = "";
            }

        }

        /// <summary>
        /// Pastes all the rtf from the clipboard to the Essay box 
        /// </summary>
        public void TextPasteFromClipboard()
        {
            //This is the paste to be used in guided essay questions

            int iPageBreakPosition = 0;
            int iPositionToStartFind = 0;
            int iLengthOfTextToSearchForPageBreak = 0;
            int iPositionOfPageBreak = 0;
            string rtfText = Clipboard.GetText(TextDataFormat.Rtf);
            string pText = Clipboard.GetText();

            if (pText == "")
            {
                return;
            }
            else if(pText==pageBreakText)
            {
                InsertPageBreak();
                return;
            }
            iPositionToStartFind = RTB.SelectionStart;

            clsUndo modification = new clsUndo();
            modification.lStart = RTB.SelectionStart;
            modification.sAddText = pText;
            modification.sDelText = RTB.SelectedText;
            if (modification.sDelText == pageBreakText)
            {
                mManagePageBreaks.ManagePageBreaks(GetCurrentLine() - 1, GetTotalLineCount(), true);
                if (numberOfManualPageBreaks > 0) numberOfManualPageBreaks--;
            }
            modification.ModifyType = modification.sDelText == "" ? 0 : 2;
            pUndoRedo.Undo = modification;
            pLog.LogChange(modification);
            // After insertion the colour and font are forced to window text and Courier New 10 on
            // whatever the box leaves selected, and the end of that selection is kept as the caret
            // to return to.
            RTB.SelectedRtf = rtfText;
            RTB.SelectionColor = SystemColors.WindowText;
            RTB.SelectionFont = new Font("Courier New", 10);
            int iCursorPosition = RTB.SelectionStart + RTB.SelectionLength;

            // IndexOf gives -1 when absent, so adding 1 makes any hit greater than zero.
            iPageBreakPosition = pText.IndexOf(pageBreakText, 0) + 1;
            if (iPageBreakPosition > 0)
            {
                // The page-break scan uses the pasted clipboard text.
                iLengthOfTextToSearchForPageBreak = iPositionToStartFind + pText.Length;
                //loop through the area where we pasted and make sure to set the managepagebreaks class for any possible page breaks pasted in
                while (true)
                {
                    iPositionOfPageBreak = RTB.Find(pageBreakText, iPositionToStartFind, iLengthOfTextToSearchForPageBreak, RichTextBoxFinds.None);
                    if (iPositionOfPageBreak == -1) break;
                    RTB.SelectionStart = iPositionOfPageBreak;
                    mManagePageBreaks.AddPageBreak(GetCurrentLine() + 1);
                    iPositionToStartFind = iPositionOfPageBreak + 1;
                }//end while
                // The caret returns to the end of the pasted text after the scan has moved the
                // selection.
                RTB.SelectionStart = iCursorPosition;
            }//end if
        }

        /// <summary>
        /// Pastes the internal buffer, reloaded from the global buffer first when global cut/paste
        /// is on. An empty RTF buffer pastes nothing; a buffer holding only the marker is inserted
        /// as a page break and then cleared.
        /// </summary>
        public void TextPaste()
        {
            int iPageBreakPosition = 0;
            int iPositionToStartFind = 0;
            int iLengthOfTextToSearchForPageBreak = 0;
            int iPositionOfPageBreak = 0;

            if (GlobalApplicationSettings.GlobalCutPaste)
            {
                gstrCutPasteRTF = GlobalApplicationSettings.CutPasteRTF;
                gstrCutPasteText = GlobalApplicationSettings.CutPasteText;
                blnCopy = GlobalApplicationSettings.IsCopyText;
            }

            if (gstrCutPasteRTF == "")
            {
                return;
            }
            if (gstrCutPasteText == pageBreakText)
            {
                InsertPageBreak();
                gstrCutPasteText = "";
                gstrCutPasteRTF = "";
                return;
            }
            iPositionToStartFind = RTB.SelectionStart;

            clsUndo modification = new clsUndo();
            modification.lStart = RTB.SelectionStart;
            modification.sAddText = gstrCutPasteText;
            modification.sDelText = RTB.SelectedText;
            if (modification.sDelText == pageBreakText)
            {
                mManagePageBreaks.ManagePageBreaks(GetCurrentLine() - 1, GetTotalLineCount(), true);
                if (numberOfManualPageBreaks > 0) numberOfManualPageBreaks--;
            }
            modification.ModifyType = modification.sDelText == "" ? 0 : 2;
            pUndoRedo.Undo = modification;
            pLog.LogChange(modification);
            RTB.SelectedRtf = gstrCutPasteRTF;
            int iCursorPosition = RTB.SelectionStart + RTB.SelectionLength;
            
            iPageBreakPosition = gstrCutPasteText.IndexOf(pageBreakText, 0) + 1;
            if (iPageBreakPosition > 0)
            {
                iLengthOfTextToSearchForPageBreak = iPositionToStartFind + gstrCutPasteText.Length;
                //loop through the area where we pasted and make sure to set the managepagebreaks class for any possible page breaks pasted in
                while (true)
                {
                    iPositionOfPageBreak = RTB.Find(pageBreakText, iPositionToStartFind, iLengthOfTextToSearchForPageBreak, RichTextBoxFinds.None);
                    if (iPositionOfPageBreak == -1) break;
                    RTB.SelectionStart = iPositionOfPageBreak;
                    mManagePageBreaks.AddPageBreak(GetCurrentLine() + 1);
                    iPositionToStartFind = iPositionOfPageBreak + 1;
                }//end while
                RTB.SelectionStart = iCursorPosition;
            }//end if

            // A cut buffer is cleared locally and globally after one paste, so cut text can be
            // pasted only once; a copied buffer stays.
            if (!blnCopy)
            {
                gstrCutPasteText = "";
                gstrCutPasteRTF = "";
                GlobalApplicationSettings.CutPasteText = "";
                GlobalApplicationSettings.CutPasteRTF = "";
            }
        }

        /// <summary>
        /// The flag is set only when the count is strictly above the limit: with a limit of 500,
        /// 500 words leave it false and 501 set it. GetWordCount2 passes the raw match count,
        /// before page breaks are subtracted.
        /// </summary>
        private void wordCountNotice(int internalWordCount)
        {
            wordCountWarning = false;
            if (pExamInformation.WordLimit < internalWordCount)
            {
                wordCountWarning = true;
            }
        }

        /// <summary>
        /// Same strict comparison as wordCountNotice, applied to the adjusted character count.
        /// </summary>
        private void charaterCountNotice(int internalCharacterCount)
        {
            charaterCountWarning = false;
            if (pExamInformation.CharacterLimit < internalCharacterCount)
            {
                charaterCountWarning = true;
            }
        }

        public void RTB_TextChanged(object sender, System.EventArgs e)
        {
            string function = "Text Change";

            try
            {
                // The box's own undo history is cleared on each change, so only the Undo_Redo
                // records are used for undo and redo.
                RTB.ClearUndo();
                if (pExamInformation.isSpellCheckActive) return;
                if (highlightedWord.IsWordHighlighted)
                {
                    UnHighlightTheWord();
                }
                // A change that did not come from EBBUndo or EBBRedo empties the redo stack; the
                // flag is reset afterwards so it covers only one change.
                if (!isUndo)
                {
                    pUndoRedo.ClearRedoStack();
                }
                isUndo = false;
                mManagePageBreaks.ManagePageBreaks(GetCurrentLine(), GetTotalLineCount(), false);

                if ((object)UpdateTextChangeQuestionInformation_Event != null) UpdateTextChangeQuestionInformation_Event.Invoke();
                RescanForPageBreaks();

            }//end try
            catch (Exception err)
            {
                ErrorLog.RecordError(CLASS_NAME, function, err.Message, false);
            }//end catch
        }//end textchange

        /// <summary>
        /// A word is any run of non-whitespace: "Hello  world\nagain" has 3. The marker contains no
        /// whitespace, so each break counts as one word and PageBreakCount is subtracted for it.
        /// </summary>
        private int GetWordCount2(string textToCount)
        {
            MatchCollection collection = Regex.Matches(textToCount, @"[\S]+");
            int returnValue = collection.Count;

            if (pExamInformation.WordLimit > 0)
            {
                wordCountNotice(returnValue);
            }
            return returnValue - mManagePageBreaks.PageBreakCount;
        }
   
        /// <summary>
        /// Counts the same way as GetWordCount2 but does not touch the warning or subtract page
        /// breaks.
        /// </summary>
        public int GetSelectedWordCount(string textToGetWordCountFrom)
        {
            MatchCollection collection = Regex.Matches(textToGetWordCountFrom, @"[\S]+");
            return collection.Count;
        }

        /// <summary>
        /// True for arrow, Home, End, Page Up and Page Down, and for Shift alone; RTB_KeyDown
        /// returns early for these without logging.
        /// </summary>
        private bool IsMoveKey(System.Windows.Forms.Keys KeyCode)
        {
            bool functionReturnValue = false;
            switch (KeyCode)
            {

                case Keys.ShiftKey: //Don't process here because the modifier was press with another key use that other key to take care of backup.
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    {
                        functionReturnValue = true;
                        break;
                    }
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Keeps the inner box 10 pixels narrower and shorter than the control.
        /// </summary>
        private void ucEssayBox_Resize(object sender, EventArgs e)
        {
            RTB.Width = this.Width - 10;
            RTB.Height = this.Height - 10;
        }

        private void RTB_SelectionChanged(object sender, EventArgs e)
        {
            UpdateSelectedQuestionInformation_Event?.Invoke();
        }

        /// <summary>
        /// Works only when a cursor-move listener is attached; a click after a search clears IsFind
        /// and removes the find highlight before the event is raised.
        /// </summary>
        private void RTB_MouseClick(object sender, MouseEventArgs e)
        {
            if ((object)UpdateCursorMoveQuestionInformation_Event != null)
            {
                if (GlobalApplicationSettings.IsFind)
                {
                    GlobalApplicationSettings.IsFind = false;
                    UnHighlightTheWord();
                }
                UpdateCursorMoveQuestionInformation_Event.Invoke();
            }
        }

        private void RTB_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        /// <summary>
        /// On becoming visible the box reloads the shared buffer, so text cut or copied in another
        /// essay box can be pasted here.
        /// </summary>
        private void ucEssayBox_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                if (GlobalApplicationSettings.GlobalCutPaste)
                {
                    gstrCutPasteRTF = GlobalApplicationSettings.CutPasteRTF;
                    gstrCutPasteText = GlobalApplicationSettings.CutPasteText;
                    blnCopy = GlobalApplicationSettings.IsCopyText;
                }
            }
        }

        /// <summary>
        /// After a search, entering the box collapses the selection and clears IsFind.
        /// </summary>
        private void RTB_Enter(object sender, EventArgs e)
        {
            if (GlobalApplicationSettings.IsFind)
            {
                RTB.SelectionLength = 0;
                GlobalApplicationSettings.IsFind = false;
            }
        }

        /// <summary>
        /// The marker has no regex special characters, so the pattern matches it literally. When
        /// fewer markers are found than registered, the count is written to the console and no
        /// state changes.
        /// </summary>
        public void RescanForPageBreaks()
        {
            int x = Regex.Matches(RTB.Text, pageBreakText).Count;
            if(x< mManagePageBreaks.PageBreakCount)
            {
                Console.Write(x.ToString());
            }
        }

        /// <summary>
        /// Disposes the designer components and then always runs the base Dispose, even if the
        /// first step throws.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Sets up the inner box with word wrap and URL detection off, Tab accepted as input (which
        /// RTB_KeyPress logs as code 9), and built-in shortcuts off, so pasting and undo go through
        /// RTB_KeyDown. It also wires each event handler; the font and right margin set here are
        /// replaced in the constructor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.RTB = new RichTextBox();
            this.SuspendLayout();
            // 
            // RTB
            // 
            this.RTB.AcceptsTab = true;
            this.RTB.DetectUrls = false;
            this.RTB.Font = new Font("Courier New", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.RTB.Location = new Point(0, 0);
            this.RTB.Name = "RTB";
            this.RTB.RightMargin = 725;
            this.RTB.ShortcutsEnabled = false;
            this.RTB.Size = new Size(330, 291);
            this.RTB.TabIndex = 0;
            this.RTB.Text = "";
            this.RTB.WordWrap = false;
            this.RTB.SelectionChanged += new EventHandler(this.RTB_SelectionChanged);
            this.RTB.Click += new EventHandler(this.RTB_Click);
            this.RTB.MouseClick += new MouseEventHandler(this.RTB_MouseClick);
            this.RTB.TextChanged += new EventHandler(this.RTB_TextChanged);
            this.RTB.Enter += new EventHandler(this.RTB_Enter);
            this.RTB.KeyDown += new KeyEventHandler(this.RTB_KeyDown);
            this.RTB.KeyPress += new KeyPressEventHandler(this.RTB_KeyPress);
            this.RTB.KeyUp += new KeyEventHandler(this.RTB_KeyUp);
            this.RTB.PreviewKeyDown += new PreviewKeyDownEventHandler(this.RTB_PreviewKeyDown);
            // 
            // ucEssayBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.RTB);
            this.Name = "ucEssayBox";
            this.Size = new Size(330, 291);
            this.VisibleChanged += new EventHandler(this.ucEssayBox_VisibleChanged);
            this.Resize += new EventHandler(this.ucEssayBox_Resize);
            this.ResumeLayout(false);
        }
    }
}
