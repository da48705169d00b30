using Foundation;

namespace DorreLia
{
	partial class AddExamController
	{
		[Outlet]
		AppKit.NSButton AddExamButton { get; set; }

		[Outlet]
		AppKit.NSButton CancelButton { get; set; }

		[Outlet]
		AppKit.NSTextField ExamNameLabel { get; set; }

		[Outlet]
		AppKit.NSTextField ExamNameText { get; set; }

		[Action ("AddExam:")]
		partial void AddExam (Foundation.NSObject sender);

		[Action ("Cancel:")]
		partial void Cancel (Foundation.NSObject sender);

		[Action ("ExamNameTextAction:")]
		partial void ExamNameTextAction (Foundation.NSObject sender);

		void ReleaseDesignerOutlets ()
		{
			if (AddExamButton != null) {
				AddExamButton.Dispose ();
				AddExamButton = null;
			}

			if (CancelButton != null) {
				CancelButton.Dispose ();
				CancelButton = null;
			}

			if (ExamNameLabel != null) {
				ExamNameLabel.Dispose ();
				ExamNameLabel = null;
			}

			if (ExamNameText != null) {
				ExamNameText.Dispose ();
				ExamNameText = null;
			}
		}
	}
}
