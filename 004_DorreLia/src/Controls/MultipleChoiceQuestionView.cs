/*
 * Stacks one MultipleChoiceQuestionRow per question inside a box that serves as a scroll view's
 * document view. The constructor first replaces SessionSettings.MultipleChoicesAnswers with a new
 * list. It then adds one entry per question, taken from the saved answer with a matching question
 * id, or from a blank MultipleChoice when no such answer exists. Each row's change event is
 * re-raised as MultipleChoiceQuestionChange, and ResizeMultipleChoice later adjusts widths without
 * rebuilding the rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AppKit;
using CoreGraphics;
using DorreLia.Models;
using Foundation;

namespace DorreLia.Controls
{
    public class MultipleChoiceQuestionView : NSView
    {
        const int PADDING = 10;

        #region Computed Properties
        public override bool IsFlipped { get { return true; } }
        #endregion

        #region Private Variables

        MultipleChoiceScroller scrollView;
        MultipleChoiceBox multipleChoiceHolder;
        private List<MultipleChoiceQuestionRow> questionRows;
        #endregion

        #region Custom Events
        public event EventHandler MultipleChoiceQuestionChange;
        #endregion

        #region Constructors
        public MultipleChoiceQuestionView(RectangleF rect, List<MultipleChoiceQuestion> questions, List<MultipleChoice> currentAnswers)
        {
            this.WantsLayer = true;
            this.LayerContentsRedrawPolicy = NSViewLayerContentsRedrawPolicy.OnSetNeedsDisplay;

            Layer.BackgroundColor = NSColor.Blue.CGColor;
            questionRows = new List<MultipleChoiceQuestionRow>();

            nfloat NextVerticalSpacing = 80;

            // Setup the scroll view
            scrollView = new MultipleChoiceScroller(new CGRect(0, 0, rect.Width - PADDING, rect.Height));
            // Anything already in the session list is discarded here, so after construction the
            // list holds exactly the entries added for the questions passed in.
            SessionSettings.MultipleChoicesAnswers = new List<MultipleChoice>();
            scrollView.HasVerticalScroller = true;

            // Setup the MultipleChoice view
            multipleChoiceHolder = new MultipleChoiceBox(new CGRect(0, 200, rect.Width + 100, rect.Height + 400));
            multipleChoiceHolder.Title = "";

            // Questions are processed from highest number to lowest, so the highest-numbered
            // question gets the smallest y.
            foreach (MultipleChoiceQuestion question in questions.OrderByDescending(x => x.Number))
            {
                MultipleChoice answer = new MultipleChoice();

                if (currentAnswers != null && currentAnswers.Count > 0 && currentAnswers.Exists(x => x.QuestionId == question.Id))
                {
                    answer = currentAnswers.Find(x => x.QuestionId == question.Id);
                }

                SessionSettings.MultipleChoicesAnswers.Add(new MultipleChoice(question.Number, answer.Answer, answer.MarkedForReview, question.Id));

                MultipleChoiceQuestionRow multipleChoiceRow = new MultipleChoiceQuestionRow(
                    question,
                    new CGRect(0, NextVerticalSpacing, rect.Width + 400, NextVerticalSpacing),
                    answer
                );

                multipleChoiceHolder.AddSubview(multipleChoiceRow);
                questionRows.Add(multipleChoiceRow);

                // Rows are stacked 7 points apart; starting at 80, a row with a QuestionHeight of
                // 150 puts the next row at 237.
                NextVerticalSpacing = multipleChoiceRow.QuestionHeight + NextVerticalSpacing + 7;
                multipleChoiceRow.MultipleChoiceQuestionRowChange += (sender, e) =>
                {
                    MultipleChoiceQuestionChange(null, System.EventArgs.Empty);
                };
            }
            // The box is resized to the stacked height plus 20 so that the scroll view's content
            // covers every row.
            multipleChoiceHolder.ResizeBox(new CGRect(0, 200, rect.Width, NextVerticalSpacing + 20));

            scrollView.DocumentView = multipleChoiceHolder;
            AddSubview(scrollView);

            if (scrollView.HasVerticalScroller)
            {
                scrollView.VerticalScroller.FloatValue = 0;
            }

            CGPoint point = new CGPoint(0, 0);
            scrollView.ContentView.ScrollToPoint(point);
        }
        #endregion
        #region Public Methods
        public void ResizeMultipleChoice(RectangleF rect)
        {
            scrollView.Frame = new CGRect(0, 0, rect.Width, rect.Height);
            // Only the width follows rect; the box keeps the height computed from its rows.
            multipleChoiceHolder.Frame = new CGRect(0, 0, rect.Width, multipleChoiceHolder.Frame.Height);
        }
        #endregion
    }
}
