/*
 * Lets the student choose blocked or unblocked mode before entering details. The two buttons clear
 * each other when one is turned on. Turning one off does not turn the other on, so both can end up
 * off. Select writes the choice into SessionSettings.ExamSettings.ExamTypeId and asks for
 * confirmation for unblocked mode. It then moves to student input and clears CloseApplication
 * before closing, so closing the window any other way quits the app.
 */
using AppKit;
using Foundation;
using DorreLia.Models;
using System;
using DorreLia.Services;
using DorreLia.Models.Common;

namespace DorreLia
{
    [Register("SelectExamTypeController")]
    public partial class SelectExamTypeController : NSViewController
    {
        public SelectExamTypeController(IntPtr handle) : base(handle)
        {
        }
		public override void ViewWillDisappear()
		{
			base.ViewWillDisappear();
			if (SessionSettings.CloseApplication)
				NSApplication.SharedApplication.Terminate(this);
		}
		public override void ViewWillAppear()
		{
            SessionSettings.CloseApplication = true;
            base.ViewWillAppear();
			if (View.Window.Delegate == null)
                View.Window.Delegate = new Controls.EBBNSWindowControllerDelegate();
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

		/// <summary>
		/// Turning blocked on clears unblocked; turning it off leaves the other button as it was.
		/// </summary>
		partial void BlockedExamAction(NSObject sender)
		{
			if (BlockedExamOutlet.State == NSCellStateValue.On)
				UnblockedExamOutlet.State = NSCellStateValue.Off;
		}

		partial void CloseButtonAction(NSObject sender)
		{
			// The flag stays true, so ViewWillDisappear quits the app when the window closes.
			SessionSettings.CloseApplication = true;
			View.Window.Close();
		}

		partial void SelectButtonAction(NSObject sender)
		{
			// Blocked is checked first, so it wins if both buttons are somehow on.
			if (BlockedExamOutlet.State == NSCellStateValue.On)
			{
				SessionSettings.ExamSettings.ExamTypeId = ExamTypes.BlockedMode;
			}
			else if (UnblockedExamOutlet.State == NSCellStateValue.On)
			{
				// The type is written before the confirmation. If the student cancels, the method
				// returns with unblocked already stored and the screen stays open.
				SessionSettings.ExamSettings.ExamTypeId = ExamTypes.UnBlockedMode;
				if (!NotificationService.NotifyOkCancel("DorreLia", "You have chosen to take your exam in UNBLOCKED mode.  You will be able to access all of your files.  " +
					"Only choose this option if you are allowed to take the exam in UNBLOCKED mode.  If you are not sure if you are supposed to take an UNBLOCKED exam, ask your exam administrator. " +
					"Do you want to continue as an UNBLOCKED exam?", NSAlertStyle.Warning))
					return;
			}
			else
			{
				// Neither button is on, so the student must pick one before continuing.
				NotificationService.Notify("DorreLia", "You must select an exam type to continue.");
				return;
			}

			PerformSegue("SelectExamType_StudentInput", this);
            SessionSettings.CloseApplication = false;
            View.Window.Close();
		}

		partial void UnblockedExamAction(NSObject sender)
		{
            if (UnblockedExamOutlet.State == NSCellStateValue.On)
                BlockedExamOutlet.State = NSCellStateValue.Off;
		}
	}
}
