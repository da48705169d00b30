/*
 * Creates a new exam entry from the typed name and the school's settings and appends it to
 * SessionSettings.AvailableExams. It then raises CloseAddExam and closes its own window; Cancel
 * only closes the window.
 */
using System;
using AppKit;
using DorreLia.Models;
using Foundation;

namespace DorreLia
{
    [Register("AddExamController")]
    public partial class AddExamController : NSViewController
    {
        /// <summary>
        /// Raised with a null sender after the new exam is in the list. It is invoked without a
        /// null check, so a handler must be attached before AddExam runs.
        /// </summary>
        public event EventHandler CloseAddExam;

        public AddExamController (IntPtr handle) : base (handle)
        {
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
        }

        public override NSObject RepresentedObject
        {
            get
            {
                return base.RepresentedObject;
            }
            set
            {
                base.RepresentedObject = value;
            }
        }

        #region Actions

        partial void AddExam(NSObject sender)
        {
            RemoteExam exam = new RemoteExam();
            exam.AllowCopyPaste = SessionSettings.SchoolSettings.AllowCopy;
            exam.IsSpellCheck = SessionSettings.SchoolSettings.SpellCheck;
            exam.Title = ExamNameText.StringValue;
            // New exams always start with one essay question, no multiple-choice questions and an
            // empty pass code.
            exam.EssayCount = 1;
            exam.MultipleChoiceCount = 0;
            exam.PassCode = "";

            // The exam type chosen in this session is used only when the school lets students pick
            // it; otherwise blocked mode is forced.
            if (SessionSettings.SchoolSettings.SelectExamType)
                exam.ExamTypeId = SessionSettings.ExamSettings.ExamTypeId;
            else
                exam.ExamTypeId = ExamTypes.BlockedMode;

            SessionSettings.AvailableExams.Add(exam);

            // The list is updated before the event fires, so handlers already see the new exam.
            CloseAddExam(null, EventArgs.Empty);

            View.Window.Close();
        }

        partial void Cancel(NSObject sender)
        {
            View.Window.Close();
        }

        partial void ExamNameTextAction(NSObject sender)
        {
        }
        #endregion

    }
}
