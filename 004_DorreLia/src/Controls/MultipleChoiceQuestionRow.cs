/*
 * Builds one multiple-choice question as a flipped box, with a radio button and a read-only label
 * for each non-blank answer, stacked downward from y = 20, followed by the numbered question text
 * 20 points below the last answer. Label heights are estimated from character counts and newline
 * counts at 20 points per line. The constructor records the total height in QuestionHeight, sizes
 * the box to the caller's width and origin, and shades the row according to whether the question
 * number is odd or even. Any radio activation is reported upward through
 * MultipleChoiceQuestionRowChange.
 */
using System;
using AppKit;
using CoreGraphics;
using DorreLia.Models;
using Foundation;

namespace DorreLia.Controls
{
    [Register("MultipleChoiceQuestionRow")]
    public class MultipleChoiceQuestionRow : NSBox
    {
        #region Computed Properties
        /// <summary>
        /// Flipped coordinates make y grow downward, so each increase of NextVerticalSpacing places
        /// the next subview below the previous one.
        /// </summary>
        public override bool IsFlipped { get { return true; } }
        #endregion

        #region Custom Events
        public event EventHandler MultipleChoiceQuestionRowChange;
        #endregion

        #region Private Variables
        private int _questionId;
        private NSTextField textField;
        private int rowHeight = 20;
        #endregion

        #region Public Variables
        public nfloat QuestionHeight = 0;
        #endregion

        #region Constructors
        public MultipleChoiceQuestionRow(MultipleChoiceQuestion question, CGRect rect, MultipleChoice answer)
        {
            AutoresizesSubviews = true;
            nfloat NextVerticalSpacing = 20;

            _questionId = question.Id;

            BoxType = NSBoxType.Custom;

            Title = "";
            BorderType = NSBorderType.LineBorder;
            BorderWidth = 0;

            var newRowHeight = rowHeight;

            question.Answers.Reverse();

            foreach (QuestionAnswer a in question.Answers)
            {
                if (!string.IsNullOrEmpty(a.AnswerText.Trim()))
                {

                    // The radio is created already selected when the saved answer's letter equals
                    // this answer's letter.
                    var multipleChoice = new MultipeChoiceRadio(a.Letter, question.Id.ToString(), 40, (answer.Answer == a.Letter), (float)NextVerticalSpacing, true, question.Number);
                    this.AddSubview(multipleChoice);

                    int numberOfLines = a.AnswerText.Split('\n').Length;
                    nfloat height = rowHeight;
                    if (a.AnswerText.Length > 83)
                    {
                        // Answers assume 83 characters per line and round up; for example, 200
                        // characters on 4 lines gives Math.Ceiling(2.41) = 3 lines = 60, plus (4 -
                        // 2) * 20 = 100.
                        height = (int)Math.Ceiling((decimal)a.AnswerText.Length / 83) * rowHeight;

                        if (numberOfLines > 2)
                        {
                            numberOfLines -= 2;
                            height += (numberOfLines * rowHeight);
                        }
                    }

                    NSTextField answerText = new NSTextField(new CGRect(80, NextVerticalSpacing, 800, height))
                    {
                        Font = NSFont.FromFontName("Courier New", 14),
                        StringValue = a.AnswerText,
                        Editable = false,
                        Selectable = false,
                        Bezeled = false,
                        BackgroundColor = NSColor.Clear
                    };
                    this.AddSubview(answerText);

                    // Moves the radio so that its bottom lines up with the bottom of its label,
                    // which matters when the label spans several lines.
                    multipleChoice.Frame = new CGRect(multipleChoice.Frame.X, answerText.Frame.Bottom - multipleChoice.Frame.Height, multipleChoice.Frame.Width, multipleChoice.Frame.Height);

                    NextVerticalSpacing = answerText.Frame.Top + answerText.Frame.Height + 3;

                    multipleChoice.Activated += (sender, e) =>
                    {
                        // Passes a null sender, so subscribers can't tell from the arguments which
                        // row or answer changed.
                        MultipleChoiceQuestionRowChange(null, System.EventArgs.Empty);
                    };
                }

            }

            // Question text assumes 92 characters per line and rounds up. For example, 230
            // characters gives Math.Ceiling(2.5) = 3 lines = 60. The newline adjustment applies at
            // any length, unlike for answers.
            int qNumberOfLines = question.Question.Split('\n').Length;
            if (question.Question.Length > 92)
            {
                newRowHeight = (int)Math.Ceiling(((double)question.Question.Length / 92)) * rowHeight;
            }

            if (qNumberOfLines > 2)
            {
                qNumberOfLines -= 2;
                newRowHeight += (qNumberOfLines * rowHeight);
            }


            NextVerticalSpacing += 20;
            textField = new NSTextField(new CGRect(0, NextVerticalSpacing, 900, newRowHeight))
            {
                Font = NSFont.FromFontName("Courier New Bold", 14),
                StringValue = question.Number.ToString() + ".  " + question.Question,
                Editable = false,
                Selectable = false,
                Bezeled = false,
                BackgroundColor = NSColor.Clear
            };

            this.AddSubview(textField);

            NextVerticalSpacing = textField.Frame.Top + textField.Frame.Height + 10;

            // QuestionHeight is the y just past the question text plus 10 points; the frame below
            // adds another 10, and the containing view uses this value to place the next row.
            QuestionHeight = NextVerticalSpacing;

            // Only the width and origin of rect are used; the height always comes from the
            // laid-out content.
            this.SetFrameSize(new CGSize(rect.Width, NextVerticalSpacing + 10));

            this.SetFrameOrigin(new CGPoint(rect.X, rect.Y));

            this.WantsLayer = true;
            this.LayerContentsRedrawPolicy = NSViewLayerContentsRedrawPolicy.OnSetNeedsDisplay;
            if (question.Number % 2 == 0)
            {
                this.Layer.BackgroundColor = NSColor.White.CGColor;
            }
            else
            {
                this.Layer.BackgroundColor = NSColor.LightGray.CGColor;
            }
        }
        #endregion

        #region Public Methods
        public void ResizeControl(double width)
        {
        }
        #endregion
    }
}
