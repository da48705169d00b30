using Foundation;

namespace DorreLia
{
	partial class RecoverExamController
	{
		[Outlet]
		AppKit.NSSecureTextField ExamPassword { get; set; }

		[Outlet]
		AppKit.NSSecureTextField ExamPasswordInputOutlet { get; set; }

		[Outlet]
		AppKit.NSTextField ExamPasswordTextOutlet { get; set; }

		[Outlet]
		AppKit.NSTextField RecoveredExamName { get; set; }

		[Outlet]
		AppKit.NSSecureTextField RecoveryPasswordText { get; set; }

		[Action ("Delete:")]
		partial void Delete (Foundation.NSObject sender);

		[Action ("Exit:")]
		partial void Exit (Foundation.NSObject sender);

		[Action ("Recover:")]
		partial void Recover (Foundation.NSObject sender);

		void ReleaseDesignerOutlets ()
		{
			if (ExamPassword != null) {
				ExamPassword.Dispose ();
				ExamPassword = null;
			}

			if (ExamPasswordTextOutlet != null) {
				ExamPasswordTextOutlet.Dispose ();
				ExamPasswordTextOutlet = null;
			}

			if (ExamPasswordInputOutlet != null) {
				ExamPasswordInputOutlet.Dispose ();
				ExamPasswordInputOutlet = null;
			}

			if (RecoveredExamName != null) {
				RecoveredExamName.Dispose ();
				RecoveredExamName = null;
			}

			if (RecoveryPasswordText != null) {
				RecoveryPasswordText.Dispose ();
				RecoveryPasswordText = null;
			}
		}
	}
}
