/*
 * View for an essay question whose constructor accepts an id, text, recovery question, length
 * limit and version but stores none of them.
 */
using AppKit;
using CoreGraphics;
using DorreLia.Logic;
using DorreLia.Models;
using Foundation;

namespace DorreLia.Controls.EssayQuestions
{
    public class EBBEssayQuestion : NSView
    {

        #region Constructors
        public EBBEssayQuestion(int questionId, string questionText, string recoveryQuestion, int answerMaxLength, string version)
        {
        }

        #endregion
    }
}
