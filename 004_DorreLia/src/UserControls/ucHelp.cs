/*
 * Builds the text of a shortcut-key help panel from four feature flags. Callers set the flags
 * through the setter methods and then call setShortCutKeyText, which picks one of two layouts by
 * useQ and writes both labels. The setters only store values, so a flag changed later shows only
 * after the text is rebuilt. In high-contrast mode the constructor switches to the system window
 * colors.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorreLia.Utilities;

namespace DorreLia.UserControls
{
    public partial class ucHelp : UserControl
    {
        /// <summary>
        /// All four flags start false, so an unconfigured panel leaves out Copy and Spell Check,
        /// says "Finish Exam" and uses the layout where F finishes.
        /// </summary>
        private Boolean isCopyEnabled = false, isSpellCheckEnabled = false, isTakeHomeExam = false, useQ = false;


        public ucHelp()
        {
            InitializeComponent();
            // Only under high contrast are the colors replaced; otherwise the control keeps its
            // default colors.
            if (SystemInformation.HighContrast)
            {
                this.BackColor = SystemColors.Window;
                this.ForeColor = SystemColors.WindowText;
            }
        }

        public void setIsCopyEnabled(Boolean isCopyEnabled)
        {
            this.isCopyEnabled = isCopyEnabled;
        }

        public void setIsSpellCheckEnabled(Boolean isSpellCheckEnabled)
        {
            this.isSpellCheckEnabled = isSpellCheckEnabled;
        }
        /// <summary>
        /// Like the other setters this only stores the flag; setShortCutKeyText reads it to choose
        /// the layout.
        /// </summary>
        public void IsQFinish(Boolean useQ)
        {
            this.useQ = useQ;
        }
        public void setIsTakeHomeExam(Boolean isTakeHomeExam)
        {
            this.isTakeHomeExam = isTakeHomeExam;
        }

        public void setShortCutKeyText()
        {
            // The Q layout writes both labels itself, and the return keeps the F layout below from
            // overwriting them.
            if (useQ) { setShortCutKeyTextUM(); return; }
            string text = "Shortcut Keys:" + Environment.NewLine + Environment.NewLine;
            text += "Use Ctrl + the following key:" + Environment.NewLine + Environment.NewLine;
            // Each entry ends with a newline so the next one starts on its own line; the final
            // finish entry has none.
            text += "Z = Undo" + Environment.NewLine + "Y = Redo" + Environment.NewLine + "B = Bold" + Environment.NewLine + "U = Underline" + Environment.NewLine;
            text += "I =  Italics" + Environment.NewLine + "L =  Align Left" + Environment.NewLine + "E = Align Center" + Environment.NewLine;
            text += "R = Align Right" + Environment.NewLine + "N = New Page" + Environment.NewLine + "X = Cut" + Environment.NewLine;
            if (isCopyEnabled) { text += "C = Copy" + Environment.NewLine; ; }
            text += "V = Paste" + Environment.NewLine;
            if (isSpellCheckEnabled) { text += "S = Spell Check" + Environment.NewLine; }
            // isTakeHomeExam changes only the wording of the finish entry, not the key assigned to
            // it.
            String finishExamText = isTakeHomeExam ? "Exit Exam" : "Finish Exam";
            text += "F = " + finishExamText;

            lblShortCut.Text = text;

            // The multi label text is identical in both layouts.
            lblMultiShortCut.Text = "Shortcut Keys:" + Environment.NewLine + Environment.NewLine;
            lblMultiShortCut.Text += "Space = Check/Uncheck" + Environment.NewLine + Environment.NewLine;
            lblMultiShortCut.Text += "Return = Check And Next Question" + Environment.NewLine + Environment.NewLine;
            lblMultiShortCut.Text += "Arrows = Left/Right" + Environment.NewLine + Environment.NewLine;
            lblMultiShortCut.Text += "Backspace = Previous Question";
        }
        /// <summary>
        /// Matches setShortCutKeyText except that Q takes the finish entry and F becomes Find; it
        /// can also be called directly, whatever useQ holds.
        /// </summary>
        public void setShortCutKeyTextUM()
        {
            string text = "Shortcut Keys:" + Environment.NewLine + Environment.NewLine;
            text += "Use Ctrl + the following key:" + Environment.NewLine + Environment.NewLine;
            text += "Z = Undo" + Environment.NewLine + "Y = Redo" + Environment.NewLine + "B = Bold" + Environment.NewLine + "U = Underline" + Environment.NewLine;
            text += "I =  Italics" + Environment.NewLine + "L =  Align Left" + Environment.NewLine + "E = Align Center" + Environment.NewLine;
            text += "R = Align Right" + Environment.NewLine + "N = New Page" + Environment.NewLine + "X = Cut" + Environment.NewLine;
            if (isCopyEnabled) { text += "C = Copy" + Environment.NewLine; ; }
            text += "V = Paste" + Environment.NewLine;
            if (isSpellCheckEnabled) { text += "S = Spell Check" + Environment.NewLine; }
            String finishExamText = isTakeHomeExam ? "Exit Exam" : "Finish Exam";
            // With isTakeHomeExam true, the list ends "Q = Exit Exam" and then "F = Find".
            text += "Q = " + finishExamText;
            text += Environment.NewLine + "F = Find";

            lblShortCut.Text = text;

            lblMultiShortCut.Text = "Shortcut Keys:" + Environment.NewLine + Environment.NewLine;
            lblMultiShortCut.Text += "Space = Check/Uncheck" + Environment.NewLine + Environment.NewLine;
            lblMultiShortCut.Text += "Return = Check And Next Question" + Environment.NewLine + Environment.NewLine;
            lblMultiShortCut.Text += "Arrows = Left/Right" + Environment.NewLine + Environment.NewLine;
            lblMultiShortCut.Text += "Backspace = Previous Question";
        }
    }
}
