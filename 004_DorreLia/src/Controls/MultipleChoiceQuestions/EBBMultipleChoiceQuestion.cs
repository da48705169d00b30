/*
 * View for a multiple-choice question whose constructor takes the question details but keeps none
 * of them.
 */
using AppKit;
using CoreGraphics;
using DorreLia.Logic;
using DorreLia.Models;
using Foundation;

namespace DorreLia.Controls.MultipleChoiceQuestions
{
    public class EBBMultipleChoiceQuestion : NSView
    {
        public EBBMultipleChoiceQuestion(int questionId, string questionText, string recoveryQuestion, int answerMaxLength, string version)
        {
        }
    }
}
