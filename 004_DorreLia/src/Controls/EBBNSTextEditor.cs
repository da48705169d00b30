/*
 * An AppKit text view for writing exam answers that records edits itself instead of using the
 * built-in undo. Key presses, special characters, page breaks, cut, paste and spell-check
 * replacements each build a clsUndo before the text changes. That entry is pushed onto the
 * pUndoRedo stack, written to a per-question Log, or both. Undo and Redo pop those entries and
 * reselect the recorded range to swap the stored texts back. Selection changes reported by the
 * delegate refresh page numbers and the bold, italic, underline, alignment and undo/redo flags,
 * then raise SelectionChanged. A word-by-word spell-check walk advances _spellCheckPosition, and
 * RunBackup alternates RTF content saves with key-log saves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using AppKit;
using CoreGraphics;
using CoreText;
using DorreLia.Logic;
using DorreLia.Models;
using DorreLia.Services;
using Foundation;

namespace DorreLia.Controls
{
    /// <summary>
    /// Exposes the class to the Objective-C runtime under this name, so it can be created from
    /// native code and interface files.
    /// </summary>
    [Register("EBBNSTextEditor")]
    public class EBBNSTextEditor : NSTextView
    {
        /// <summary>
        /// Source tag passed to ErrorLogService for failures logged in this class.
        /// </summary>
        const string CLASS_NAME = "EBBNSTextEditor";
        private int _id;
        /// <summary>
        /// Per-question change log. Only the (id, spellChecker) constructor creates it, so methods
        /// that call pLog.LogChange without a null check need an editor built that way.
        /// </summary>
        Log pLog;
        /// <summary>
        /// Undo/redo stack of clsUndo entries. Like pLog, it exists only after the (id,
        /// spellChecker) constructor.
        /// </summary>
        Undo_Redo pUndoRedo;
        /// <summary>
        /// Toggle read and flipped by RunBackup so successive timed backups alternate between
        /// saving the content and saving the key log.
        /// </summary>
        bool isKeyLogBackUp = false;

        /// <summary>
        /// Keeps page-break line positions and turns the current line and line count into page
        /// numbers for getPageCount.
        /// </summary>
        MPageNumber mManagePageBreaks;
        /// <summary>
        /// Count of inserted page-break markers. InsertPageBreak raises it by one, and it is
        /// lowered, never below zero, when a selection equal to pageBreakText is replaced, undone
        /// or redone.
        /// </summary>
        private int numberOfManualPageBreaks = 0;
        const int manualPageCharacterCount = 28;
        const int manualPageLineCount = 3;
        /// <summary>
        /// Marker text for a manual page break; it is 28 characters long. InsertPageBreak surrounds
        /// it with two line breaks on each side, and code elsewhere compares the selected text with
        /// it to detect a selected marker.
        /// </summary>
        private const string pageBreakText = "________<PAGE_BREAK>________";

        /// <summary>
        /// Its LineCount is what ManagePageBreaks receives when a selected marker is replaced.
        /// </summary>
        private TextEditorInformation info;

        /// <summary>
        /// Shared font manager, whose action target is set to this view in the main constructor.
        /// </summary>
        private NSFontManager fontManager;

        private int pageCount;
        private int currentPage;
        /// <summary>
        /// Formatting flags exposed through the Is...Button properties and recomputed in
        /// _SelectionChanged from the typing attributes. Underline() and the no-selection paths of
        /// Bold and Italics also read _isUnderline.
        /// </summary>
        private bool _isBold;
        private bool _isUndoAvailable;
        private bool _isRedoAvailable;
        private bool _isItalics;
        private bool _isUnderline;
        /// <summary>
        /// Raw paragraph alignment value as an int. SetAlignment reads it as 0 left, 1 right, 2
        /// center and 3 justified.
        /// </summary>
        private int _alignment;
        private int lineCount;
        /// <summary>
        /// Set while this class changes text itself (loading, undo, redo, paste) so
        /// ShouldChangeText does not log that change a second time as a ForceLog entry.
        /// </summary>
        private bool isUserChangingText;
        /// <summary>
        /// Text of the word last returned by GetNextWordRange. SpellCheck compares it with the
        /// ignored-word list.
        /// </summary>
        private string currentWord;

        /// <summary>
        /// Hides the base Text: reading returns the text storage string, and writing goes through
        /// Value, replacing the whole content.
        /// </summary>
        public new string Text
        {
            get { return TextStorage.Value; }
            set { Value = value; }
        }
        public int Id => _id;

        /// <summary>
        /// These counts are recomputed on every read by scanning the text or layout, so they grow
        /// more costly with document size.
        /// </summary>
        public int WordCount => getWordCount();
        public long CharacterCount => getCharacterCount();
        public int LineCount => getLineCount();
        public int SelectWordCount => getSelectedWordCount();
        public event EventHandler SelectionChanged;
        public event EventHandler WordFound;
        public event EventHandler ShortcutKeyClick;
        /// <summary>
        /// Only getPageCount updates this and CurrentPage, and getPageCount runs on each selection
        /// change.
        /// </summary>
        public int PageCount => pageCount;
        public int CurrentLine => getCurrentLine();
        public event EventHandler FoundMisspelledWord;
        public event EventHandler SpellCheckEndDocument;
        public event EventHandler ClearSpellCheck;

        public bool IsBoldButton => _isBold;

        public bool IsItalicsButton => _isItalics;

        public bool IsUnderlineButton => _isUnderline;

        public bool IsUndoAvailable => _isUndoAvailable;

        public bool IsRedoAvailable => _isRedoAvailable;

        /// <summary>
        /// Despite the name, returns the vertical position computed by GetCursorPosition.
        /// </summary>
        public int CurrentCursorColumn => GetCursorPosition();

        public int CurrentPage => currentPage;

        public int CurrentAlignment => _alignment;

        /// <summary>
        /// True while the point size is below 26. With 2-point steps from 16, this allows sizes 16
        /// through 24 to grow, and 26 is the largest size in GetFontWidthMultiplier.
        /// </summary>
        public bool IsZoomIn => (int)Font.PointSize < 26;

        /// <summary>
        /// True while the point size is above 16, the starting size set in the main constructor.
        /// </summary>
        public bool IsZoomOut => (int)Font.PointSize > 16;

        #region Constructor
        /// <summary>
        /// Main constructor: it sets up the spell checker, log, undo stack and page-break manager,
        /// turns off automatic substitutions, undo and the font panel, then installs the delegate
        /// and subscribes to its selection events.
        /// </summary>
        public EBBNSTextEditor(int id, NSSpellChecker spellChecker) : base()
        {
            _spellChecker = spellChecker;
            _id = id;
            info = new TextEditorInformation();
            Editable = true;
            Hidden = false;
            Font = NSFont.FromFontName("Courier New", 16);
            FieldEditor = false;
            // Log file name is the backup base name plus "-log-question-" plus the id, e.g. base
            // "X" and id 2 give "X-log-question-2.exm". The header combines the section name,
            // question number, essay count, anonymous number and exam folder.
            pLog = new Log(SessionSettings.ExamSettings.BackupFileName + "-log-question-" + _id.ToString() + ".exm",
                TextManipulate.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " " + _id.ToString() + " of " + SessionSettings.ExamSettings.EssayCount.ToString() +
                " for " + SessionSettings.ExamSettings.AnonymousNumber.Trim() + " - EBB Exam Number " + SessionSettings.ExamSettings.ExamFolder, SessionSettings.IsRecovery);

            pUndoRedo = new Undo_Redo();
            UsesFontPanel = false;

            mManagePageBreaks = new MPageNumber();

            ImportsGraphics = false;
            // Built-in undo is off; undo is served only from pUndoRedo through Undo() and Redo().
            AllowsUndo = false;

            fontManager = NSFontManager.SharedFontManager;
            fontManager.Target = this;

            AutomaticDashSubstitutionEnabled = false;
            AutomaticQuoteSubstitutionEnabled = false;
            AutomaticLinkDetectionEnabled = false;
            AllowsCharacterPickerTouchBarItem = false;
            AllowsImageEditing = false;
            DisplaysLinkToolTips = false;
            GrammarCheckingEnabled = false;
            UsesFindBar = false;
            AutomaticTextReplacementEnabled = false;

            // Initialize assigns the delegate, so it must run before the next line casts Delegate
            // to EBBNSTextEditorDelegate to subscribe.
            Initialize();
            ((EBBNSTextEditorDelegate)this.Delegate).SelectionChanged += _SelectionChanged;
            TextColor = NSColor.ControlText;
            InsertionPointColor = NSColor.ControlText;

            // Registers words the spell-check walk should skip.
            AddIgnoreWords();
        }

        /// <summary>
        /// Adds the words to the checker's ignore list for document tag 0, the same tag SpellCheck
        /// reads back.
        /// </summary>
        private void AddIgnoreWords()
        {
            _spellChecker.IgnoreWord("by", 0);
            _spellChecker.IgnoreWord("of", 0);
        }

        public override bool ValidateProposedFirstResponder(NSResponder responder, NSEvent forEvent)
        {
            return base.ValidateProposedFirstResponder(responder, forEvent);
        }
        /// <summary>
        /// Runs on each selection change from the delegate. Flags are refreshed and the event
        /// raised only when the typing attributes hold an NSFont. SelectionChanged is invoked
        /// without a null check, so a handler must be attached.
        /// </summary>
        public void _SelectionChanged(object notification, EventArgs e)
        {
            // Page numbers are updated first so handlers of SelectionChanged read the current
            // PageCount and CurrentPage.
            getPageCount();
            var attributes = TypingAttributes;

            if (attributes[NSStringAttributeKey.Font] is NSFont font)
            {
                NSFontTraitMask fontManagerTraitMask = NSFontManager.SharedFontManager.TraitsOfFont(font);

                _isBold = fontManagerTraitMask.HasFlag(NSFontTraitMask.Bold);
                _isItalics = fontManagerTraitMask.HasFlag(NSFontTraitMask.Italic);

                CheckAlignment();

                // An underline style whose text is "1" (what Underline() sets) counts as
                // underlined. A missing attribute keeps "0", and any other style, e.g. 2, also
                // reads as off.
                string underlineNumber = "0";
                if (attributes[NSStringAttributeKey.UnderlineStyle] != null)
                {
                    underlineNumber = attributes[NSStringAttributeKey.UnderlineStyle].ToString();
                }

                if(underlineNumber == "1")
                {
                    _isUnderline = true;

                }
                else
                {
                    _isUnderline = false;
                }
                // Undo and redo availability simply mirror whether the respective stacks hold any
                // entries.
                _isUndoAvailable = pUndoRedo.getUndoCount > 0;
                _isRedoAvailable = pUndoRedo.getRedoCount > 0;
                SelectionChanged(notification, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reads alignment from the paragraph style in the typing attributes. If there is no
        /// paragraph style, _alignment keeps its previous value.
        /// </summary>
        private void CheckAlignment()
        {
            NSParagraphStyle paragraph = (NSParagraphStyle)TypingAttributes[NSStringAttributeKey.ParagraphStyle];
            if (paragraph != null)
            {
                _alignment = (int)paragraph.Alignment;
            }
        }

        /// <summary>
        /// The remaining constructors only install the delegate. pLog, pUndoRedo, mManagePageBreaks
        /// and _spellChecker stay null for views built through them.
        /// </summary>
        public EBBNSTextEditor(CoreGraphics.CGRect frameRect) : base(frameRect)
        {

            Initialize();
        }

        public EBBNSTextEditor(CGRect frameRect, NSTextContainer container) : base(frameRect, container)
        {
            Initialize();
        }

        public EBBNSTextEditor(NSCoder coder) : base(coder)
        {
            Initialize();
        }

        public EBBNSTextEditor(IntPtr handle) : base(handle)
        {
            Initialize();
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Gives every constructor the same delegate type, which the main constructor relies on
        /// when it casts Delegate.
        /// </summary>
        void Initialize()
        {
            Delegate = new EBBNSTextEditorDelegate();
        }
        #endregion

        #region Mouse Events

        /// <summary>
        /// Clears any spell-check highlight. The event is not passed to base, so the default
        /// right-click handling does not run.
        /// </summary>
        public override void RightMouseDown(NSEvent theEvent)
        {
            UnHighlightText();
            if (theEvent.ClickCount == 3)
            {
                Console.WriteLine("Three Click");
            }
            Console.WriteLine("Right Mouse Down");
        }
        /// <summary>
        /// Clears any spell-check highlight, then lets base handle the click so cursor placement
        /// and selection work normally.
        /// </summary>
        public override void MouseDown(NSEvent theEvent)
        {
            UnHighlightText();
            if (theEvent.ClickCount == 3)
            {
                Console.WriteLine("Three Click");
            }
            base.MouseDown(theEvent);
        }

        /// <summary>
        /// Only writes to the console and reads the current event; the pressure event is not passed
        /// to base.
        /// </summary>
        public override void PressureChange(NSEvent pressureChangeEvent)
        {
            Console.WriteLine("Pressure:");
            Window.CurrentEvent();
        }

        #endregion

        #region Public Functions
        /// <summary>
        /// Loads a saved answer from disk. isUserChangingText stays true throughout so
        /// ShouldChangeText does not log the loaded text. A missing file loads nothing, but the
        /// cursor is still reset and the undo stack cleared.
        /// </summary>
        public void LoadExamTextFile(string textFileExamName, bool isEncrypted)
        {
            isUserChangingText = true;
            if (System.IO.File.Exists(textFileExamName))
            {
                string classAndMethod = "Load Exam Recovery File";
                if (isEncrypted)
                {
                    // Encrypted files are decrypted to a plain string, which replaces the content
                    // through Value.
                    Decryption dof = new Decryption("DECRYPTION_KEY_PLACEHOLDER");
                    string decrypted = dof.DecryptTextFromFile(textFileExamName);

                    Value = decrypted;
                }
                else
                {
                    try
                    {
                        using (var urlStreamReader = System.IO.File.OpenText(textFileExamName))
                        {
                            var readText = urlStreamReader.ReadToEnd();
                            var decStr = new NSMutableAttributedString();
                            NSDictionary properties;
                            // Parses the file contents as attributed-string data with default
                            // document attributes. The result is inserted at the current
                            // selection, keeping its formatting.
                            decStr.ReadFromData(readText, new NSAttributedStringDocumentAttributes(), out properties);
                            InsertText(decStr);
                            properties.Dispose();
                            decStr.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLogService.WriteErrorLog(CLASS_NAME, classAndMethod, ex.Message);
                        try
                        {
                            // If reading or parsing throws, the error is logged and the file is
                            // retried as an RTFD file. A second failure is logged under a "- no
                            // format" method name.
                            FromRtfdFile(textFileExamName);
                        }
                        catch (Exception ex2)
                        {
                            ErrorLogService.WriteErrorLog(CLASS_NAME, classAndMethod + " - no format", ex2.Message);
                        }
                    }
                }
            }
            // The cursor moves to the start and the undo stack is emptied, so the loaded text
            // cannot be undone away.
            SetCursorPosition(0);
            pUndoRedo.ClearUndoStack();
            isUserChangingText = false;
        }

        /// <summary>
        /// Inserts a character at the selection in the current typing font. The replaced selection
        /// and the new text are recorded on the undo stack and in the log before the insert.
        /// </summary>
        public void InsertSpecialCharacter(string specialCharacter)
        {
            _ = TextColor;
            NSFont theFont = (NSFont)TypingAttributes[NSStringAttributeKey.Font];
            // Rebuilds the typing font as a CTFont by display name and size so the inserted text
            // matches the surrounding font.
            CTFont fontName = new CTFont(theFont.DisplayName, theFont.PointSize);

            var newAttributedString = new NSAttributedString(specialCharacter,
                new CTStringAttributes
                {
                    Font = fontName
                });

            clsUndo pUnDo = new clsUndo();
            pUnDo.lStart = (int)SelectedRange.Location;
            pUnDo.sAddText = specialCharacter;
            pUnDo.sDelText = getSelectedText();
            // Replacing a selection that is exactly the page-break marker tells the page-break
            // manager about the removal at the current line. The marker count drops by one, but
            // never below zero.
            if (pUnDo.sDelText.ToString() == pageBreakText)
            {
                mManagePageBreaks.ManagePageBreaks(getCurrentLine(), info.LineCount, true);
                if (numberOfManualPageBreaks > 0)
                {
                    numberOfManualPageBreaks -= 1;
                }
            }
            // An empty selection makes the entry an Insert; any selected text makes it a Replace.
            pUnDo.ModifyType = pUnDo.sDelText == "" ? (int)Log.Type.Insert : (int)Log.Type.Replace;
            // The entry is pushed and logged before InsertText, because getSelectedText must
            // capture the selection before the insert overwrites it.
            pUndoRedo.Undo = pUnDo;
            pLog.LogChange(pUnDo);
            InsertText(newAttributedString);
            theFont.Dispose();
        }

        /// <summary>
        /// Inserts a manual page break: two line breaks, the marker, and two line breaks, in
        /// Courier New 16 at the selection start. The change is recorded before it is made, and the
        /// break is registered with the page-break manager.
        /// </summary>
        public void InsertPageBreak()
        {
            clsUndo pUnDo = new clsUndo();
            pUnDo.lStart = (int)SelectedRange.Location;
            // On macOS Environment.NewLine is "\n", so the recorded text is 2 + 28 + 2 = 32
            // characters.
            pUnDo.sAddText = Environment.NewLine + Environment.NewLine + pageBreakText + Environment.NewLine + Environment.NewLine;
            pUnDo.sDelText = getSelectedText();
            if (pUnDo.sDelText.ToString() == pageBreakText)
            {
                mManagePageBreaks.ManagePageBreaks(getCurrentLine(), info.LineCount, true);
                if (numberOfManualPageBreaks > 0)
                {
                    numberOfManualPageBreaks -= 1;
                }
            }
            pUnDo.ModifyType = pUnDo.sDelText == "" ? (int)Log.Type.Insert : (int)Log.Type.Replace;

            pUndoRedo.Undo = pUnDo;
            pLog.LogChange(pUnDo);

            var newAttributedString = new NSAttributedString(Environment.NewLine + Environment.NewLine + pageBreakText + Environment.NewLine + Environment.NewLine,
                new CTStringAttributes
                {
                    Font = new CTFont("Courier New", 16)
                });

            ((NSMutableAttributedString)TextStorage).Insert(newAttributedString, SelectedRange.Location);

            // getCurrentLine is read after the insert, and the break is registered one line above
            // it.
            numberOfManualPageBreaks += 1;
            mManagePageBreaks.AddPageBreak(getCurrentLine() - 1);
            // Re-applies the stored alignment, which also logs an alignment entry and re-sets the
            // selection.
            SetAlignment(_alignment);
        }

        #endregion

        #region Ranged Functions
        /// <summary>
        /// Returns the number of lines and caches it in lineCount. The cached value picks the
        /// method: once it exceeds 49, the count is frame height divided by line height, e.g. 1000
        /// / 18 = 55. Otherwise the line fragments are walked. getCurrentLine uses the same
        /// threshold, so both switch together.
        /// </summary>
        int getLineCount()
        {
            if (lineCount > 49)
            {
                lineCount = (int)Frame.Height / Convert.ToInt32(lineHeight());
            }
            else
            {
                nint arrayIndex = LayoutManager.NumberOfGlyphs;
                var linesOfCode = 0;
                var lineRange = new NSRange(0, 0);
                var counter = 0;
                var number = 0;

                // Each step jumps to the end of the line fragment containing the current index and
                // counts one line, e.g. fragments 0–40 and 40–65 over 65 glyphs give 2. Empty text
                // skips the loop and yields 0.
                while (arrayIndex > linesOfCode)
                {
                    LayoutManager.GetLineFragmentRect((nuint)linesOfCode, out lineRange);
                    linesOfCode = (int)(lineRange.Location + lineRange.Length);
                    counter += 1;

                    // Text consisting of a single line break adds one line on top of the walked
                    // count.
                    if (Text == "\n" && number == 0)
                    {
                        number = 1;
                    }
                }

                counter += number;

                lineCount = counter;
            }

            return lineCount;
        }
        /// <summary>
        /// Line height is the font ascender plus the magnitude of the descender, truncated to an
        /// int. For example, ascender 12.5 and descender -3.7 give 16.
        /// </summary>
        double lineHeight()
        {
            return (int)((double)Font.Ascender + Math.Abs((double)Font.Descender));
        }
        int getCharacterCount()
        {
            return String.Length;
        }
        /// <summary>
        /// Counts maximal runs of non-whitespace characters, e.g. "a  b\nc" gives 3.
        /// </summary>
        int getWordCount()
        {
            return System.Text.RegularExpressions.Regex.Matches(String, @"[\S]+").Count;
        }

        int getSelectedWordCount()
        {
            return System.Text.RegularExpressions.Regex.Matches(getSelectedText(), @"[\S]+").Count;
        }

        /// <summary>
        /// Returns the 1-based line of the selection start. For small documents, line fragments are
        /// walked from the start until their end passes the cursor. For example, fragments 0–10 and
        /// 10–25 with the cursor at 12 give 2, and a cursor at 0 gives 0.
        /// </summary>
        int getCurrentLine()
        {
            if (lineCount < 50)
            {
                nint arrayIndex = LayoutManager.NumberOfGlyphs;
                var linesOfCode = 0;
                var lineRange = new NSRange(0, SelectedRange.Length);
                var counter = 0;
                var number = 0;

                while (linesOfCode < SelectedRange.Location)
                {
                    LayoutManager.GetLineFragmentRect((nuint)linesOfCode, out lineRange);
                    linesOfCode = (int)(lineRange.Location + lineRange.Length);
                    counter += 1;

                    if (Text == "\n" && number == 0)
                    {
                        number = 1;
                    }
                }

                counter += number;

                return counter;
            }
            else
            {
                // For large documents, the line is derived from the vertical position of the
                // fragment at the cursor. If the rectangle is empty, the last cached line count is
                // returned instead.
                var aRect = LayoutManager.GetLineFragmentRect((nuint)SelectedRange.Location);

                if (aRect.Y == 0 && aRect.Width == 0 && aRect.X == 0)
                {
                    return lineCount;
                }
                else
                {
                    // Example: a fragment at Y 90 with line height 18 gives 90 / 18 + 1 = 6.
                    return (int)(aRect.Y / Convert.ToInt32(lineHeight())) + 1;
                }
            }
        }

        /// <summary>
        /// Writes PageCount and CurrentPage through out parameters, using the current line and a
        /// fresh line count.
        /// </summary>
        void getPageCount()
        {
            mManagePageBreaks.CalculatePageNumbers(getCurrentLine(), getLineCount(), out pageCount, out currentPage);
        }

        /// <summary>
        /// Returns the Y coordinate of the layout manager's extra line fragment. That rectangle is
        /// zero when there is no empty last line after a trailing line break.
        /// </summary>
        int GetCursorPosition()
        {
            nint arrayIndex = LayoutManager.NumberOfGlyphs;
            var endRect = LayoutManager.ExtraLineFragmentRect;
            return (int)endRect.Y;
        }

        /// <summary>
        /// Plain text of the current selection; empty when the selection is collapsed.
        /// </summary>
        string getSelectedText()
        {
            return String.Substring((int)SelectedRange.Location, (int)SelectedRange.Length);
        }

        public string GetRangedText(int location, int length)
        {
            return String.Substring(location, length);
        }

        /// <summary>
        /// Returns the single character before the cursor. At location 0, Substring throws
        /// ArgumentOutOfRangeException, which KeyDown's try block catches.
        /// </summary>
        string getDeletedText()
        {
            return String.Substring((int)SelectedRange.Location - 1, 1);
        }

        /// <summary>
        /// Collapses the selection to an empty range at the given index.
        /// </summary>
        void SetCursorPosition(int position)
        {
            SetSelectedRange(new NSRange(position, 0));
        }

        #endregion

        #region KeyDown
        /// <summary>
        /// Filters key presses and records loggable edits before base applies them, so the
        /// selection still shows the pre-edit state when the entry is built. Any running spell
        /// check is stopped first. Filtered combinations return without calling base, so the key
        /// never reaches the text.
        /// </summary>
        public override void KeyDown(NSEvent theEvent)
        {
            if(IsSpellCheckWorking)
            {
                IsSpellCheckWorking = false;
                UnHighlightText();
                StopSpellCheck();
            }

            // The modifier mask is compared as an exact integer. Any extra flag produces a
            // different number, so those combinations fall through to the later checks.
            int cmdKey = (int)theEvent.ModifierFlags;
            if (cmdKey == 8388864)
            {
                if (theEvent.KeyCode == 4 || theEvent.KeyCode == 12)
                {
                    return;
                }
            }
            // For these masks, selected keys raise ShortcutKeyClick with the key code as sender.
            // None of these values is in the allowed list below, so after the event they still
            // return at the next check.
            if (cmdKey == 1048840 || cmdKey == 1048848 || cmdKey == 1114376 || cmdKey == 1114384 || cmdKey == 11534600)
            {
                if (theEvent.KeyCode == 124 || theEvent.KeyCode == 123 || theEvent.Characters == "f" || theEvent.Characters == "F" || theEvent.Characters == "g" || theEvent.Characters == "G")
                {
                    ShortcutKeyClick(theEvent.KeyCode, EventArgs.Empty);
                }
                if (theEvent.Characters == "h" || theEvent.Characters == "H")
                {
                    Console.WriteLine("HIDE EXAM");
                    return;
                }
                if (theEvent.Characters == "a")
                {
                    SelectAll(this);
                    return;
                }
                if (theEvent.KeyCode == 51)
                {
                    //Command + delete
                    return;
                }
            }

            // Any modifier mask above 500000 is swallowed, except the three listed values, which
            // go on to logging and base.KeyDown.
            if (cmdKey > 500000 && cmdKey != 10486016 && cmdKey != 10617090 && cmdKey != 10551552)
            {
                return;
            }

            try
            {
                int theCode = Convert.ToInt32(theEvent.KeyCode);
                // This mask is below 500000 and so passes the check above. Here three key codes
                // are swallowed.
                if (cmdKey == 262401)
                {
                    Console.WriteLine("CONTROL KEY");
                    if (theCode == 40)
                        return;
                    else if (theCode == 4)
                        return;
                    else if (theCode == 51)
                        return;
                }
                if (theCode > 127)
                    return;

                // With exactly the marker selected, code 37 moves the cursor to one before the
                // marker. Code 39 moves it 30 past the start, which is the 28-character marker
                // plus 2. The key is then still processed at the new position.
                if (getSelectedText() == pageBreakText)
                {
                    switch (theCode)
                    {
                        case 37:
                            SetCursorPosition((int)SelectedRange.Location - 1);
                            break;
                        case 39:
                            SetCursorPosition((int)SelectedRange.Location + 30);
                            break;
                        default:
                            break;
                    }
                }

                

                // The page-break manager learns whether the latest key was code 46, and its
                // UndoLine is reset on every key that gets this far.
                if(theCode == 46)
                {
                    mManagePageBreaks.LastKeyDelete = true;
                }
                else
                {
                    mManagePageBreaks.LastKeyDelete = false;
                }

                mManagePageBreaks.UndoLine = 0;

                int evnt = Convert.ToInt32(theEvent.KeyCode);
                clsUndo pUnDo = new clsUndo();
                // Only key codes up to 52, plus 76, produce a log entry; other codes below 128
                // reach base without one.
                if (evnt <= 52 || evnt == 76)
                {
                    pUnDo.lStart = (int)SelectedRange.Location;
                    // These two codes are recorded as a line break rather than the event's
                    // characters.
                    if (evnt == 36 || evnt == 76)
                    {
                        pUnDo.sAddText = Environment.NewLine;
                    }
                    else
                    {
                        pUnDo.sAddText = theEvent.Characters;
                    }
                    // Code 51 with a collapsed selection records the character before the cursor
                    // as deleted and moves lStart back one, e.g. cursor 10 gives lStart 9. With a
                    // selection, the selected text is recorded instead.
                    if (evnt == 51 && (int)SelectedRange.Length == 0)
                    {
                        pUnDo.lStart -= 1;
                        pUnDo.sDelText = getDeletedText();
                    }
                    else
                    {
                        pUnDo.sDelText = getSelectedText();

                    }
                    if (pUnDo.sDelText.ToString() == pageBreakText)
                    {
                        mManagePageBreaks.ManagePageBreaks(getCurrentLine(), info.LineCount, true);
                        if (numberOfManualPageBreaks > 0)
                        {
                            numberOfManualPageBreaks -= 1;
                        }
                        // The start of the entry is shifted by the number of markers still
                        // counted, e.g. 3 markers with one removed gives a count of 2 and lStart +
                        // 2.
                        pUnDo.lStart += numberOfManualPageBreaks * 1;
                    }

                    pUnDo.ModifyType = pUnDo.sDelText == "" ? (int)Log.Type.Insert : (int)Log.Type.Replace;

                    pUndoRedo.Undo = pUnDo;

                    pLog.LogChange(pUnDo);

                    if (pUnDo.ModifyType == 0 && pUnDo.sAddText == "" && pUnDo.sDelText == "")
                    {
                        Console.WriteLine("Blank");
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog(CLASS_NAME, "KeyDown", ex.Message);
            }

            // Runs even after a caught exception, so the key is applied whenever the filters above
            // let it through.
            base.KeyDown(theEvent);
        }
        #endregion
        public override void KeyUp(NSEvent theEvent)
        {
            base.KeyUp(theEvent);
        }

        /// <summary>
        /// Set by ResumeSpellCheck and cleared by key presses, undo, redo, cut, paste and
        /// StopSpellCheck, which also remove the highlight.
        /// </summary>
        public bool IsSpellCheckWorking;

        /// <summary>
        /// Searches forward for word and selects the first match, raising WordFound with the range
        /// as sender, or with null when nothing fits or matches. Without startBeginning, the search
        /// begins one past the selection start so repeated calls step on. For example, "abc abc"
        /// with the selection at 0 finds the second match at 4.
        /// </summary>
        public void FindWord(string word, bool isCaseSensitive, bool startBeginning)
        {
            int beginning = 0;
            if (!startBeginning)
            {
                beginning = (int)SelectedRange.Location + 1;
            }

            StringComparison comparisonType = StringComparison.CurrentCultureIgnoreCase;
            if (isCaseSensitive)
            {
                comparisonType = StringComparison.CurrentCulture;
            }

            if (beginning + word.Length > String.Length)
            {
                WordFound(null, EventArgs.Empty);
            }
            else
            {
                int index = String.IndexOf(word, beginning, comparisonType);
                if (index < 0)
                {
                    WordFound(null, EventArgs.Empty);
                    return;
                }
                SelectedRange = new NSRange(index, word.Length);
                WordFound(SelectedRange, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs the periodic backup. A tab switch logs a tab-close entry and saves both content and
        /// log. Otherwise successive calls alternate, the first saving only the RTF content and the
        /// next only the log. The result is true only when a log save reports success, so
        /// content-only calls return false.
        /// </summary>
        public bool RunBackup(bool switchingTabs, DateTime lastKeyLogBackup)
        {
            bool successfulBackup = false;

            if (switchingTabs)
            {
                AddTabChange(false);
                backupExamBox();
                successfulBackup = pLog.SaveLogThirtySeconds(lastKeyLogBackup, SessionSettings.SchoolSettings.DecryptKey);
            }
            else if (isKeyLogBackUp)
            {
                isKeyLogBackUp = false;
                successfulBackup = pLog.SaveLogThirtySeconds(lastKeyLogBackup, SessionSettings.SchoolSettings.DecryptKey);
            }
            else
            {
                isKeyLogBackUp = true;
                backupExamBox();
            }

            SessionSettings.ExamSettings.LastBackup = DateTime.Now;
            return successfulBackup;
        }

        /// <summary>
        /// Saves the whole content as RTF to "&lt;backup name&gt;-question-&lt;id&gt;.exm", running
        /// on the main thread through InvokeOnMainThread. Exceptions caught here are logged.
        /// </summary>
        void backupExamBox()
        {
            try
            {
                InvokeOnMainThread(delegate
                {
                    SaveBackupService.SaveExamBackupFile(TextStorage.GetRtf(new NSRange(0, String.Length),
                            new NSAttributedStringDocumentAttributes { DocumentType = NSDocumentType.RTF }), SessionSettings.ExamSettings.BackupFileName + "-question-" + _id.ToString() + ".exm");
                });
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("Exam Editory", "Backup", ex.Message);
            }

        }
        /// <summary>
        /// Logs an entry with type code 97, the same code AddTabChange(false) uses, but with no
        /// time or "O"/"C" text.
        /// </summary>
        public void AddOpenTabToKeyLog()
        {
            if (pLog != null)
            {
                clsUndo pUnDo = new clsUndo();
                pUnDo.lStart = 0;
                pUnDo.sAddText = "";
                pUnDo.sDelText = "";
                pUnDo.ModifyType = 97;
                pLog.LogChange(pUnDo);
            }
        }

        /// <summary>
        /// Logs the current local time as text under the TimeStamp type, with position 0.
        /// </summary>
        public void AddTimeStamp()
        {
            if (pLog != null)
            {
                clsUndo pUnDo = new clsUndo();
                pUnDo.lStart = 0;
                pUnDo.sAddText = DateTime.Now.ToLongTimeString();
                pUnDo.sDelText = "";
                pUnDo.ModifyType = (int)Log.Type.TimeStamp;
                pLog.LogChange(pUnDo);
            }
        }

        /// <summary>
        /// Logs a tab open ("O", type 98) or close ("C", type 97) together with the current time.
        /// Nothing happens if pLog is null.
        /// </summary>
        public void AddTabChange(bool isOpen)
        {
            if (pLog != null)
            {
                clsUndo pUnDo = new clsUndo();
                pUnDo.lStart = 0;
                pUnDo.sAddText = DateTime.Now.ToLongTimeString();
                pUnDo.sDelText = isOpen ? "O" : "C";
                pUnDo.ModifyType = isOpen ? 98 : 97;
                pLog.LogChange(pUnDo);
            }
        }

        /// <summary>
        /// Replays the most recent undone entry. The text the original edit removed is selected at
        /// lStart and replaced with the text it added. isUserChangingText is cleared again on both
        /// exit paths.
        /// </summary>
        public void Redo()
        {
            isUserChangingText = true;
            clsUndo pUnDo = new clsUndo();
            clsUndo pLogUnDo = new clsUndo();

            if (pUndoRedo.getRedoCount < 1)
            {
                isUserChangingText = false;
                return;
            }

            if (IsSpellCheckWorking)
            {
                IsSpellCheckWorking = false;
                UnHighlightText();
            }

            pUnDo = pUndoRedo.Redo;

            if(pUnDo.ModifyType == (int)Log.Type.AlignJustified && pUnDo.sDelText.Length < 2)
            {
                SetCursorPosition(pUnDo.lStart - 1);
            }
            else
            {
                SetCursorPosition(pUnDo.lStart);
            }


            // The stored added text, with CRLF converted to LF, is what the selected text is
            // compared with.
            string testString = UnMakeStringSafe(pUnDo.sAddText);

            // The selection length is the length of the deleted text, because that text is what
            // the original edit replaced.
            if (pUnDo.sDelText.Length > 0)
            {
                SelectedRange = new NSRange(pUnDo.lStart, pUnDo.sDelText.Length);
            }
            else
            {
                SelectedRange = new NSRange(pUnDo.lStart, 0);
            }

            if (getSelectedText() != testString && pUnDo.sAddText == "\n")
            {
                SelectedRange = new NSRange(pUnDo.lStart, 0);

                if (pUnDo.sAddText != "\n" && getSelectedText() != testString)
                {
                    SelectedRange = new NSRange(pUnDo.lStart - 2, 1);
                }
            }

            // Stored RTF is preferred when the entry also has added text. An added text that
            // itself contains an RTF header is parsed as RTF. Otherwise the plain text is inserted
            // in the current typing font.
            if (pUnDo.sRtfText != null && pUnDo.sAddText != "")
            {
                var decodedString = new NSMutableAttributedString();
                NSDictionary attributes;
                decodedString.ReadFromData(pUnDo.sRtfText, new NSAttributedStringDocumentAttributes(), out attributes);

                InsertText(decodedString);

            }
            else if (pUnDo.sAddText.Contains(@"\rtf1\"))
            {
                var decodedString = new NSMutableAttributedString();
                NSDictionary attributes;
                decodedString.ReadFromData(pUnDo.sAddText, new NSAttributedStringDocumentAttributes(), out attributes);
                InsertText(decodedString);

            }
            else
            {
                NSFont theFont = (NSFont)TypingAttributes[NSStringAttributeKey.Font];
                CTFont fontName = new CTFont(theFont.DisplayName, theFont.PointSize);
                var newAttributedString = new NSAttributedString(pUnDo.sAddText,
                    new CTStringAttributes
                    {
                        Font = fontName
                    });
                InsertText(newAttributedString);
            }

            // Re-doing an edit that had removed a marker registers a page break at the current
            // line again.
            if (pUnDo.sDelText == pageBreakText)
            {
                mManagePageBreaks.AddPageBreak(getCurrentLine());
                if (numberOfManualPageBreaks > 0)
                {
                    numberOfManualPageBreaks -= 1;
                }
            }


            // The log receives a bare type-5 entry with no position or text, and the undo/redo
            // stacks are not changed by it.
            pLogUnDo.ModifyType = 5;
            pLog.LogChange(pLogUnDo);
            isUserChangingText = false;
        }

        /// <summary>
        /// Reverses the most recent entry. The range that the edit inserted (lStart, added-text
        /// length) is replaced with the text it deleted, or with stored RTF. isUserChangingText
        /// keeps ShouldChangeText from logging the restore.
        /// </summary>
        public void Undo()
        {
            isUserChangingText = true;
            clsUndo pUnDo = new clsUndo();
            clsUndo pLogUnDo = new clsUndo();

            if (pUndoRedo.getUndoCount < 1)
            {
                isUserChangingText = false;
                return;
            }

            if (IsSpellCheckWorking)
            {
                IsSpellCheckWorking = false;
                UnHighlightText();
            }

            pUnDo = pUndoRedo.Undo;

            if(pUnDo.ModifyType == 0 && pUnDo.sAddText == "" && pUnDo.sDelText == "")
            {
                Console.WriteLine("Blank");
            }
            if (pUnDo.ModifyType == (int)Log.Type.AlignJustified && pUnDo.sDelText.Length < 2)
            {
                SetCursorPosition(pUnDo.lStart - 1);
            }
            else
            {
                SetCursorPosition(pUnDo.lStart);
            }

            string testString = UnMakeStringSafe(pUnDo.sAddText);

            // The range covers what the edit added, so an Insert entry with empty deleted text
            // simply removes the added text.
            if (pUnDo.sAddText.Length > 0)
            {
                SelectedRange = new NSRange(pUnDo.lStart, pUnDo.sAddText.Length);
            }
            else
            {
                SelectedRange = new NSRange(pUnDo.lStart, 0);
            }

            // For a single line-break entry not found at lStart, the selection moves to an empty
            // range at lStart - 1. Since an empty selection never equals "\n", it then ends at
            // lStart - 2.
            if (getSelectedText() != testString && pUnDo.sAddText == "\n")
            {
                SelectedRange = new NSRange(pUnDo.lStart - 1, 0);

                if (getSelectedText() != testString)
                {
                    SelectedRange = new NSRange(pUnDo.lStart - 2, 0);
                }
            }

            // The length to replace is the added-text length, except for one specific single
            // character whose hash code matches the constant, for which nothing is replaced.
            int sharpCountDifference = pUnDo.sAddText.Length;
            if (sharpCountDifference == 1)
            {
                char c2 = pUnDo.sAddText.ToCharArray()[0];
                if (c2.GetHashCode() == 8323199)
                {
                    sharpCountDifference = 0;
                }
            }

            // Stored RTF restores formatted text for every type except Paste. Paste entries and
            // entries without RTF get their deleted text back in plain typing font. The replaced
            // range is always (lStart, sharpCountDifference), e.g. lStart 5 and added "x" replaces
            // 5–6.
            if (pUnDo.sRtfText != null && pUnDo.ModifyType != (int)Log.Type.Paste)
            {
                var decodedString = new NSMutableAttributedString();
                NSDictionary attributes;
                decodedString.ReadFromData(pUnDo.sRtfText, new NSAttributedStringDocumentAttributes(), out attributes);
                InsertText(decodedString, new NSRange(pUnDo.lStart, sharpCountDifference));
            }
            else
            {
                NSFont theFont = (NSFont)TypingAttributes[NSStringAttributeKey.Font];
                CTFont fontName = new CTFont(theFont.DisplayName, theFont.PointSize);
                var newAttributedString = new NSAttributedString(pUnDo.sDelText,
                    new CTStringAttributes
                    {
                        Font = fontName
                    });
                InsertText(newAttributedString, new NSRange(pUnDo.lStart, sharpCountDifference));
            }

            // Undoing an edit that had removed a marker registers a page break at the current
            // line.
            if (pUnDo.sDelText == pageBreakText)
            {
                mManagePageBreaks.AddPageBreak(getCurrentLine());
                if (numberOfManualPageBreaks > 0)
                {
                    numberOfManualPageBreaks -= 1;
                }
            }

            pLogUnDo.ModifyType = 5;
            pLog.LogChange(pLogUnDo);

            isUserChangingText = false;
        }

        /// <summary>
        /// Converts CRLF to LF so recorded text can be compared with the view's text.
        /// </summary>
        string UnMakeStringSafe(string pstrInput)
        {
            return pstrInput.Replace("\r\n", "\n");
        }

        /// <summary>
        /// Grows the font by 2 points and widens the frame to the size's width multiplier times 78,
        /// e.g. 16 to 18 gives 11 × 78 = 858. There is no size bound here; IsZoomIn exposes the
        /// 26-point limit.
        /// </summary>
        public void IncreaseFontSize()
        {
            Font = NSFont.FromFontName("Courier New", Font.PointSize + 2);
            Frame = new CGRect(Frame.X, Frame.Y, GetFontWidthMultiplier((int)Font.PointSize) * 78, Frame.Height);

        }

        /// <summary>
        /// Shrinks the font by 2 points and resizes the frame the same way, e.g. 18 to 16 gives
        /// 9.775 × 78 = 762.45.
        /// </summary>
        public void DecreaseFontSize()
        {
            Font = NSFont.FromFontName("Courier New", Font.PointSize - 2);
            Frame = new CGRect(Frame.X, Frame.Y, GetFontWidthMultiplier((int)Font.PointSize) * 78, Frame.Height);
        }

        /// <summary>
        /// Applies an alignment by code through the logging overrides. An unknown code changes
        /// nothing visible but is still stored in _alignment. Collapsing the selection and then
        /// restoring it puts the view through a selection change and back.
        /// </summary>
        public void SetAlignment(int pLocation)
        {
            switch (pLocation)
            {
                case 0:
                    AlignLeft(this);
                    break;
                case 2:
                    AlignCenter(this);
                    break;
                case 1:
                    AlignRight(this);
                    break;
                case 3:
                    AlignJustified(this);
                    break;
                default:
                    break;
            }
            _alignment = pLocation;
            NSRange sr = SelectedRange;
            SetSelectedRange(new NSRange(sr.Location, 0));
            SetSelectedRange(sr);
        }

        /// <summary>
        /// Each alignment override logs an entry at the selection start before base applies the
        /// change. The entry goes to the log only, not to pUndoRedo, so Undo does not reverse
        /// alignment.
        /// </summary>
        public override void AlignCenter(NSObject sender)
        {
            clsUndo pUnDo = new clsUndo();
            pUnDo.lStart = (int)SelectedRange.Location;
            pUnDo.ModifyType = (int)Log.Type.AlignCenter;
            pLog.LogChange(pUnDo);
            base.AlignCenter(sender);
        }

        public override void AlignLeft(NSObject sender)
        {
            clsUndo pUnDo = new clsUndo();
            pUnDo.lStart = (int)SelectedRange.Location;
            pUnDo.ModifyType = (int)Log.Type.AlignLeft;
            pLog.LogChange(pUnDo);
            base.AlignLeft(sender);
        }

        public override void AlignRight(NSObject sender)
        {
            clsUndo pUnDo = new clsUndo();
            pUnDo.lStart = (int)SelectedRange.Location;
            pUnDo.ModifyType = (int)Log.Type.AlignRight;
            pLog.LogChange(pUnDo);
            base.AlignRight(sender);
        }

        public override void AlignJustified(NSObject sender)
        {
            clsUndo pUnDo = new clsUndo();
            pUnDo.lStart = (int)SelectedRange.Location;
            pUnDo.ModifyType = (int)Log.Type.AlignJustified;
            pLog.LogChange(pUnDo);
            base.AlignJustified(sender);
        }

        /// <summary>
        /// Toggles bold based on the typing font at the selection. With a selection, the selected
        /// range is re-fonted. Without one, the typing attributes are replaced so the next typed
        /// text changes. The change is logged but not pushed to pUndoRedo.
        /// </summary>
        public void Bold()
        {
            ResetCursorRects();

            InsertionPointColor = NSColor.Black;

            try
            {
                clsUndo pUnDo = new clsUndo();
                // Collapsing and restoring the selection first makes the typing attributes reflect
                // the selected text before its font is read.
                NSRange sr = SelectedRange;
                SetSelectedRange(new NSRange(sr.Location, 0));
                SetSelectedRange(sr);
                var fontName = (NSFont)TypingAttributes[NSStringAttributeKey.Font];
                NSFontTraitMask fontManagerTraitMask = NSFontManager.SharedFontManager.TraitsOfFont(fontName);
                if (fontManagerTraitMask.HasFlag(NSFontTraitMask.Bold))
                {
                    fontName = NSFontManager.SharedFontManager.ConvertFont(fontName, NSFontTraitMask.Unbold); //convert the buffer's current font to unbold
                    pUnDo.ModifyType = (int)Log.Type.Undobold;
                }
                else
                {
                    fontName = NSFontManager.SharedFontManager.ConvertFont(fontName, NSFontTraitMask.Bold);
                    pUnDo.ModifyType = (int)Log.Type.ApplyBold;
                }
                if (SelectedRange.Length > 0)
                {
                    TextStorage.BeginEditing();
                    TextStorage.AddAttribute(NSStringAttributeKey.Font, fontName, SelectedRange);
                    TextStorage.EndEditing();
                    // A range change overrides the toggle type with type 8.
                    pUnDo.ModifyType = 8;
                }
                else
                {
                    // The new typing attributes hold only the font, which drops underline and
                    // paragraph style. Those are put back from _isUnderline and SetAlignment
                    // below.
                    TypingAttributes = new NSDictionary(NSStringAttributeKey.Font, fontName);
                    if (_isUnderline)
                    {
                        var temp = (NSMutableDictionary)TypingAttributes.MutableCopy();
                        temp.SetValueForKey(NSNumber.FromInt32(1), NSStringAttributeKey.UnderlineStyle);
                        TypingAttributes = temp;
                    }
                    SetAlignment(_alignment);
                }
                // The log stores the selection start and, when text is selected, its length as
                // text, e.g. "12".
                pUnDo.lStart = (int)SelectedRange.Location;
                if (getSelectedText().Length > 0)
                {
                    pUnDo.sAddText = getSelectedText().Length.ToString();
                }
                pLog.LogChange(pUnDo);

                // Re-setting the selection afterwards makes the view go through a selection
                // change, as at the start.
                NSRange sr2 = SelectedRange;
                SetSelectedRange(new NSRange(sr2.Location, 0));
                SetSelectedRange(sr2);
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog(CLASS_NAME, "Bold", ex.Message);
            }
        }

        /// <summary>
        /// Same toggle flow as Bold for the italic trait. Range changes are logged as type 7, and
        /// nothing is pushed to pUndoRedo.
        /// </summary>
        public void Italics()
        {
            try
            {
                clsUndo pUnDo = new clsUndo();
                NSRange sr = SelectedRange;
                SetSelectedRange(new NSRange(sr.Location, 0));
                SetSelectedRange(sr);
                var fontName = (NSFont)TypingAttributes[NSStringAttributeKey.Font];
                NSFontTraitMask fontManagerTraitMask = NSFontManager.SharedFontManager.TraitsOfFont(fontName);
                if (fontManagerTraitMask.HasFlag(NSFontTraitMask.Italic))
                {
                    fontName = NSFontManager.SharedFontManager.ConvertFont(fontName, NSFontTraitMask.Unitalic); //convert the buffer's current font to unitalic
                    pUnDo.ModifyType = (int)Log.Type.Unitalic;
                }
                else
                {
                    fontName = NSFontManager.SharedFontManager.ConvertFont(fontName, NSFontTraitMask.Italic);
                    pUnDo.ModifyType = (int)Log.Type.ApplyItalics;
                }
                if (SelectedRange.Length > 0)
                {
                    TextStorage.BeginEditing();
                    TextStorage.AddAttribute(NSStringAttributeKey.Font, fontName, SelectedRange);
                    TextStorage.EndEditing();
                    pUnDo.ModifyType = 7;
                }
                else
                {
                    TypingAttributes = new NSDictionary(NSStringAttributeKey.Font, fontName);
                    if (_isUnderline)
                    {
                        var temp = (NSMutableDictionary)TypingAttributes.MutableCopy();
                        temp.SetValueForKey(NSNumber.FromInt32(1), NSStringAttributeKey.UnderlineStyle);
                        TypingAttributes = temp;
                    }
                    SetAlignment(_alignment);
                }
                pUnDo.lStart = (int)SelectedRange.Location;
                if (getSelectedText().Length > 0)
                {
                    pUnDo.sAddText = getSelectedText().Length.ToString();
                }
                pLog.LogChange(pUnDo);

                NSRange sr2 = SelectedRange;
                SetSelectedRange(new NSRange(sr2.Location, 0));
                SetSelectedRange(sr2);
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog(CLASS_NAME, "Italics", ex.Message);
            }
        }

        /// <summary>
        /// Toggles underline based on _isUnderline from the last selection change, not on the
        /// text's current attribute. A range gets style 0 or 1 (logged as type 9); with no
        /// selection only the typing attributes change. The change is logged but not pushed to
        /// pUndoRedo.
        /// </summary>
        public void Underline()
        {
            clsUndo pUnDo = new clsUndo();
            try
            {
                NSRange sr = SelectedRange;
                SetSelectedRange(new NSRange(sr.Location, 0));
                SetSelectedRange(sr);
                if (SelectedRange.Length > 0)
                {
                    TextStorage.BeginEditing();
                    if (_isUnderline)
                    {
                        TextStorage.AddAttribute(NSStringAttributeKey.UnderlineStyle, NSNumber.FromInt32(0), SelectedRange);
                        pUnDo.ModifyType = 9;
                    }
                    else
                    {
                        TextStorage.AddAttribute(NSStringAttributeKey.UnderlineStyle, NSNumber.FromInt32(1), SelectedRange);
                        pUnDo.ModifyType = 9;
                    }
                    TextStorage.EndEditing();
                }
                else
                {
                    var temp = (NSMutableDictionary)TypingAttributes.MutableCopy();
                    if (_isUnderline)
                    {
                        temp.SetValueForKey(NSNumber.FromInt32(0), NSStringAttributeKey.UnderlineStyle);
                        pUnDo.ModifyType = (int)Log.Type.ApplyUnderline;
                    }
                    else
                    {
                        temp.SetValueForKey(NSNumber.FromInt32(1), NSStringAttributeKey.UnderlineStyle);
                        pUnDo.ModifyType = (int)Log.Type.Unapplyunderline;
                    }
                    TypingAttributes = temp;
                }
                pUnDo.lStart = (int)SelectedRange.Location;
                if (getSelectedText().Length > 0)
                {
                    pUnDo.sAddText = getSelectedText().Length.ToString();
                }
                pLog.LogChange(pUnDo);

                sr = SelectedRange;
                SetSelectedRange(new NSRange(sr.Location, 0));
                SetSelectedRange(sr);
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog(CLASS_NAME, "Underline", ex.Message);
            }
        }

        /// <summary>
        /// Requires a non-empty selection. The cut is recorded with the removed text, the plain and
        /// RTF forms are put on Clipboard, and the range is then cleared. ShouldChangeText does not
        /// log the clearing, since an empty replacement is never longer than one character.
        /// </summary>
        public void CutText()
        {
            if (SelectedRange.Length == 0)
                return;

            if (IsSpellCheckWorking)
            {
                IsSpellCheckWorking = false;
                UnHighlightText();
            }

            clsUndo pUnDo = new clsUndo();
            pUnDo.lStart = (int)SelectedRange.Location;
            pUnDo.ModifyType = (int)Log.Type.Cutout;
            pUnDo.sAddText = "";
            pUnDo.sDelText = getSelectedText();
            Clipboard.RawText = getSelectedText();
            Clipboard.CutText = TextStorage.GetRtf(SelectedRange, new NSAttributedStringDocumentAttributes { DocumentType = NSDocumentType.RTF });
            pUnDo.sRtfText = Clipboard.PasteText;
            pUndoRedo.Undo = pUnDo;
            pLog.LogChange(pUnDo);
            Replace(SelectedRange, "");
        }

        /// <summary>
        /// Inserts Clipboard's RTF content at the selection and records a Paste entry with the raw
        /// text, the replaced selection and the RTF. ClearClipboard is called before the insert. An
        /// empty clipboard returns at once.
        /// </summary>
        public void PasteText()
        {
            isUserChangingText = true;
            if (Clipboard.PasteText.Length == 0)
            {
                isUserChangingText = false;
                return;
            }

            if (IsSpellCheckWorking)
            {
                IsSpellCheckWorking = false;
                UnHighlightText();
            }

            var decodedString = new NSMutableAttributedString();
            NSDictionary attributes;

            decodedString.ReadFromData(Clipboard.PasteText, new NSAttributedStringDocumentAttributes(), out attributes);

            NSData test = Clipboard.PasteText;
            NSString stringToTest = (NSString)Clipboard.PasteText.ToString();

            clsUndo pUnDo = new clsUndo();
            pUnDo.lStart = (int)SelectedRange.Location;
            pUnDo.ModifyType = (int)Log.Type.Paste;
            pUnDo.sAddText = Clipboard.RawText;
            pUnDo.sDelText = getSelectedText();
            pUnDo.sRtfText = (NSData)Clipboard.PasteText.ToString();
            // The entry is logged and pushed before the insert, while the selection still holds
            // the text being replaced.
            pLog.LogChange(pUnDo);
            pUndoRedo.Undo = pUnDo;

            Clipboard.ClearClipboard();
            InsertText(decodedString);
            isUserChangingText = false;
        }

        /// <summary>
        /// Puts the selected text on Clipboard in plain and RTF form and logs a Copy entry. The
        /// text is not changed and nothing is pushed to pUndoRedo.
        /// </summary>
        public void CopyText()
        {
            if (SelectedRange.Length == 0)
                return;

            clsUndo pUnDo = new clsUndo();
            pUnDo.lStart = (int)SelectedRange.Location;
            pUnDo.ModifyType = (int)Log.Type.Copy;
            pUnDo.sAddText = getSelectedText();
            pUnDo.sDelText = "";
            Clipboard.RawText = getSelectedText();
            Clipboard.CopyText = TextStorage.GetRtf(SelectedRange, new NSAttributedStringDocumentAttributes { DocumentType = NSDocumentType.RTF });
            pUnDo.sRtfText= Clipboard.PasteText;

            pLog.LogChange(pUnDo);
        }
        #region CutMenu Copy Paste
        /// <summary>
        /// The standard Cut, Paste and Copy actions have empty bodies, so menu and responder-chain
        /// clipboard commands do nothing. Text moves only through CutText, PasteText and CopyText.
        /// </summary>
        public override void Cut(NSObject sender)
        {

        }

        public override void Paste(NSObject sender)
        {

        }

        public override void Copy(NSObject sender)
        {

        }
        #endregion
        #region Disable Temporarily Functions
        public override void SmartMagnify(NSEvent withEvent)
        {
            base.SmartMagnify(withEvent);
        }

        /// <summary>
        /// View scale factor, kept between 1 and 2 in steps of 0.1 by ZoomIn and ZoomOut.
        /// </summary>
        double zoomFactor = 1;
        CGSize unitSize = new CGSize(1, 1);

        /// <summary>
        /// Scales the view by 1.1 relative to its current scale and widens the frame by 40. The
        /// call is refused once the next factor would exceed 2. The text container is reset to the
        /// scroll view's width with unlimited height, and layout is forced before scrolling back to
        /// the cursor.
        /// </summary>
        public void ZoomIn()
        {
            double value = zoomFactor + .1;

            if (value > 2)
            {
                return;
            }

            // Scaling by (1, 1) leaves the current scale unchanged, so each call multiplies the
            // existing scale: three zoom-ins give 1.1³ ≈ 1.331 while zoomFactor reads 1.3.
            ScaleUnitSquareToSize(unitSize);
            ScaleUnitSquareToSize(new CGSize(1.1, 1.1));

            var x = TextContainer;
            var l = LayoutManager;
            x.ContainerSize = new CGSize(EnclosingScrollView.ContentSize.Width, float.MaxValue);
            x.WidthTracksTextView = true;
            l.EnsureLayoutForTextContainer(x);

            AlternativeScrollToCursor();

            NeedsDisplay = true;

            Frame = new CGRect(Frame.X, Frame.Y, Frame.Width + 40, Frame.Height);

            zoomFactor = value;
        }

        /// <summary>
        /// Mirror of ZoomIn: scales by 0.9 and narrows the frame by 40, refusing to go below a
        /// factor of 1. One ZoomIn then one ZoomOut leaves a scale of 1.1 × 0.9 = 0.99.
        /// </summary>
        public void ZoomOut()
        {
            double value = zoomFactor - .1;

            if (value < 1)
            {
                return;
            }
            ScaleUnitSquareToSize(unitSize);
            ScaleUnitSquareToSize(new CGSize(.9, .9));

            var x = TextContainer;
            var l = LayoutManager;
            x.ContainerSize = new CGSize(EnclosingScrollView.ContentSize.Width, float.MaxValue);
            x.WidthTracksTextView = true;
            l.EnsureLayoutForTextContainer(x);
            AlternativeScrollToCursor();

            NeedsDisplay = true;

            Frame = new CGRect(Frame.X, Frame.Y, Frame.Width - 40, Frame.Height);

            zoomFactor = value;
        }
        /// <summary>
        /// Scrolls an empty range at the selection start into view.
        /// </summary>
        void AlternativeScrollToCursor()
        {
            var cursorLocation = SelectedRange.Location;
            nint pos = cursorLocation;
            if (pos == SelectedRange.Location)
            {
                ScrollRangeToVisible(new NSRange(pos, 0));
            }
        }
        #endregion
        #region Touch Bar
        /// <summary>
        /// Empty overrides, so the text view adds and updates no touch bar items of its own.
        /// </summary>
        public override void UpdateTextTouchBarItems()
        {
        }

        public override void UpdateTouchBarItemIdentifiers()
        {
        }

        public override void TouchesBeganWithEvent(NSEvent theEvent)
        {
            
        }
        #endregion

        /// <summary>
        /// Maps each supported point size to a width multiplier that ZoomIn and font-size changes
        /// multiply by 78 to get the frame width. Unlisted sizes use the 16-point value.
        /// </summary>
        private double GetFontWidthMultiplier(int pointSize)
        {
            switch(pointSize)
            {
                case 16:
                    return 9.775;
                case 18:
                    return 11;
                case 20:
                    return 12.21;
                case 22:
                    return 13.41;
                case 24:
                    return 14.62;
                case 26:
                    return 15.835;
                default:
                    return 9.775;
            }
        }

        /// <summary>
        /// Always allows the change. Multi-character replacements made while isUserChangingText is
        /// false are recorded as ForceLog entries with the replaced substring and pushed to
        /// pUndoRedo. Null replacements (attribute-only changes) and replacements of zero or one
        /// character are not logged here.
        /// </summary>
        public override bool ShouldChangeText(NSRange affectedCharRange, string replacementString)
        {
            if (replacementString == null)
                return true;

            if (replacementString.Length > 1 && !isUserChangingText)
            {
                clsUndo pUnDo = new clsUndo();
                pUnDo.lStart = (int)affectedCharRange.Location;
                pUnDo.sAddText = replacementString;
                pUnDo.sDelText = String.Substring((int)affectedCharRange.Location, (int)affectedCharRange.Length);
                pUnDo.ModifyType = (int)Log.Type.ForceLog;
                pLog.LogChange(pUnDo);
                pUndoRedo.Undo = pUnDo;
            }

            return true;
        }

        public override void TouchesCancelledWithEvent(NSEvent theEvent)
        {
            base.TouchesCancelledWithEvent(theEvent);
        }

        /// <summary>
        /// Always reports that touch events are not accepted, whatever value is set.
        /// </summary>
        public override bool AcceptsTouchEvents { get => false; set => base.AcceptsTouchEvents = value; }

        /// <summary>
        /// Writes to the console, then shows the base Quick Look behaviour.
        /// </summary>
        public override void QuickLook(NSEvent withEvent)
        {
            Console.WriteLine("Quick Look Text Edit");

            base.QuickLook(withEvent);
        }

        public override NSArray QuickLookPreviewableItemsInRanges(NSArray ranges)
        {
            return base.QuickLookPreviewableItemsInRanges(ranges);
        }

        public override void ToggleQuickLookPreviewPanel(NSObject sender)
        {
            base.ToggleQuickLookPreviewPanel(sender);
        }

        /// <summary>
        /// Empty override, so the Quick Look preview panel is not updated by this view.
        /// </summary>
        public override void UpdateQuickLookPreviewPanel()
        {
        }

        public override void RemoveAllToolTips()
        {
            base.RemoveAllToolTips();
        }

        public override void WillRemoveSubview(NSView subview)
        {
            base.WillRemoveSubview(subview);
        }

        public override void WillOpenMenu(NSMenu menu, NSEvent theEvent)
        {
            base.WillOpenMenu(menu, theEvent);
        }

        public override bool ValidateUserInterfaceItem(INSValidatedUserInterfaceItem item)
        {
            return base.ValidateUserInterfaceItem(item);
        }

        public override bool ValidateMenuItem(NSMenuItem menuItem)
        {
            return base.ValidateMenuItem(menuItem);
        }

        public override NSObject ValidRequestorForSendType(string sendType, string returnType)
        {
            return base.ValidRequestorForSendType(sendType, returnType);
        }

        public override NSString[] ValidAttributesForMarkedText => base.ValidAttributesForMarkedText;

        /// <summary>
        /// Spell checker supplied by the main constructor and shared by the ignore-word and
        /// spell-check methods.
        /// </summary>
        NSSpellChecker _spellChecker;

        /// <summary>
        /// Last result flagged by SpellCheck. HighlightText and UnHighlightText do nothing while it
        /// is null.
        /// </summary>
        NSTextCheckingResult misspelledWord;
        /// <summary>
        /// Index where the next word lookup starts. It is reset to 0 at the end of the document and
        /// by StopSpellCheck.
        /// </summary>
        int _spellCheckPosition;

        /// <summary>
        /// Adds a word to the ignore list for document tag 0, which SpellCheck checks before
        /// reporting a word.
        /// </summary>
        public void AddIgnoreWord(string word)
        {
            _spellChecker.IgnoreWord(word, 0);
        }

        /// <summary>
        /// Fetches the word at the scan position and stores its text. The position advances to the
        /// word's end plus 2, e.g. a 5-letter word at 10 moves it to 17.
        /// </summary>
        public NSRange GetNextWordRange()
        {
            var word = Word.GetWordFromPosition(String, _spellCheckPosition);
            currentWord = word.Text;
            _spellCheckPosition = word.Start + word.Length + 2;
            return new NSRange(word.Start, word.Length);
        }

        /// <summary>
        /// Checks one word range. A result whose description names a spelling result, for a word
        /// not on the ignore list, is stored, scrolled into view and reported with "en" suggestions
        /// through FoundMisspelledWord. The walk then stops at the highlighted word. Otherwise it
        /// continues through ResumeSpellCheck, so correct words are walked through nested calls
        /// rather than a loop.
        /// </summary>
        public void SpellCheck(NSRange nextWordRange)
        {
            NSTextCheckingOptions options = new NSTextCheckingOptions();

            var check = _spellChecker.CheckString(String, nextWordRange, NSTextCheckingTypes.AllSystemTypes, options, 0, out NSOrthography orthography, out nint wordCount);

            UnHighlightText();

            misspelledWord = null;
            foreach (var theResult in check)
            {
                if (theResult.Description.Contains("SpellCheckingResult"))
                {
                    List<string> ignoredWords = new List<string>();

                    if (_spellChecker.IgnoredWords(0) != null)
                    {
                        ignoredWords = _spellChecker.IgnoredWords(0).ToList();
                    }

                    if (!ignoredWords.Contains(currentWord))
                    {
                        misspelledWord = theResult;

                        SpellCheckWords words = new SpellCheckWords();
                        words.MisspelledWord = currentWord;
                        words.Suggestions = _spellChecker.GuessesForWordRange(nextWordRange, String, "en", 0).ToList<string>();
                        words.CheckSuggestionsLength();

                        ScrollRangeToVisible(nextWordRange);
                        FoundMisspelledWord(words, EventArgs.Empty);
                    }
                }
            }

            if (misspelledWord != null)
            {
                CheckMisspelling();
            }
            else
            {
                ResumeSpellCheck();
            }
        }

        /// <summary>
        /// Ends the walk and raises ClearSpellCheck. The highlight is removed before misspelledWord
        /// is cleared, because UnHighlightText does nothing once it is null.
        /// </summary>
        public void StopSpellCheck()
        {
            UnHighlightText();
            _spellCheckPosition = 0;
            IsSpellCheckWorking = false;
            misspelledWord = null;

            ClearSpellCheck("", EventArgs.Empty);
        }

        /// <summary>
        /// Replaces the current selection, which CheckMisspelling set to the flagged word, with the
        /// chosen word in the typing font. It records a ForceLog entry on the undo stack and in the
        /// log first.
        /// </summary>
        public void SpellCheckReplaceWord(string word)
        {
            UnHighlightText();
            _ = TextColor;
            NSFont theFont = (NSFont)TypingAttributes[NSStringAttributeKey.Font];
            CTFont fontName = new CTFont(theFont.DisplayName, theFont.PointSize);

            var newAttributedString = new NSAttributedString(word,
                new CTStringAttributes
                {
                    Font = fontName
                });


            clsUndo pUnDo = new clsUndo();
            pUnDo.lStart = (int)SelectedRange.Location;
            pUnDo.sAddText = word;
            pUnDo.sDelText = getSelectedText();
            if (pUnDo.sDelText.ToString() == pageBreakText)
            {
                mManagePageBreaks.ManagePageBreaks(getCurrentLine(), info.LineCount, true);
                if (numberOfManualPageBreaks > 0)
                {
                    numberOfManualPageBreaks -= 1;
                }
            }
            pUnDo.ModifyType = (int)Log.Type.ForceLog;
            pUndoRedo.Undo = pUnDo;
            pLog.LogChange(pUnDo);
            InsertText(newAttributedString);



            theFont.Dispose();
        }

        /// <summary>
        /// Starts or continues the walk, but not while a multiple-choice answer is selected. A
        /// cursor within 2 characters of the end restarts from 0, and fromCursor overrides that
        /// with the cursor position. Otherwise the walk continues from the previous position.
        /// </summary>
        public void StartSpellCheck(bool fromCursor)
        {
            if (!SessionSettings.IsMultipleChoiceSelected)
            {
                if ((int)SelectedRange.Location + 2 > String.Length)
                {
                    //start At Beginning
                    _spellCheckPosition = 0;
                }

                if(fromCursor)
                {
                    _spellCheckPosition = (int)SelectedRange.Location;
                }

                ResumeSpellCheck();
            }
        }

        /// <summary>
        /// Marks the walk active, clears the old highlight and checks the next word unless the end
        /// is reached.
        /// </summary>
        public void ResumeSpellCheck()
        {
            IsSpellCheckWorking = true;
            UnHighlightText();
            if (!IsDocumentComplete())
            {
                SpellCheck(GetNextWordRange());
            }
        }

        /// <summary>
        /// Selects the flagged word so a following SpellCheckReplaceWord replaces exactly it, then
        /// highlights it.
        /// </summary>
        public void CheckMisspelling()
        {
            SelectedRange = misspelledWord.Range;
            var ls = getSelectedText();
            HighlightText(misspelledWord.Range);
        }

        /// <summary>
        /// The end is reached when fewer than two characters remain after the position, e.g. for
        /// length 100, position 99 ends and 98 continues. Reaching the end resets the position and
        /// raises SpellCheckEndDocument.
        /// </summary>
        public bool IsDocumentComplete()
        {
            if (_spellCheckPosition + 2 > String.Length)
            {
                _spellCheckPosition = 0;
                SpellCheckEndDocument("", EventArgs.Empty);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gives the flagged word's range a yellow background inside one storage edit.
        /// </summary>
        public void HighlightText(NSRange range)
        {
            if (misspelledWord != null)
            {
                TextStorage.BeginEditing();
                TextStorage.AddAttribute(NSStringAttributeKey.BackgroundColor, NSColor.SystemYellow, misspelledWord.Range);
                TextStorage.EndEditing();
            }
        }

        /// <summary>
        /// Clears the background colour over the whole text, but only while a flagged word is
        /// stored.
        /// </summary>
        public void UnHighlightText()
        {
            if (misspelledWord != null)
            {
                TextStorage.BeginEditing();
                TextStorage.AddAttribute(NSStringAttributeKey.BackgroundColor, NSColor.Clear, new NSRange(0, String.Length));
                TextStorage.EndEditing();
            }
        }
        #region Gesture Methods
        /// <summary>
        /// Passes gesture starts straight to base.
        /// </summary>
        public override void BeginGestureWithEvent(NSEvent theEvent)
        {
            base.BeginGestureWithEvent(theEvent);
        }
        #endregion
    }
}
