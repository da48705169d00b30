using Foundation;

namespace DorreLia
{
	partial class SelectExamTypeController
	{
		[Outlet]
		AppKit.NSButton BlockedExamOutlet { get; set; }

		[Outlet]
		AppKit.NSButton UnblockedExamOutlet { get; set; }

		[Action ("BlockedExamAction:")]
		partial void BlockedExamAction (Foundation.NSObject sender);

		[Action ("CloseButtonAction:")]
		partial void CloseButtonAction (Foundation.NSObject sender);

		[Action ("SelectButtonAction:")]
		partial void SelectButtonAction (Foundation.NSObject sender);

		[Action ("UnblockedExamAction:")]
		partial void UnblockedExamAction (Foundation.NSObject sender);

		void ReleaseDesignerOutlets ()
		{
			if (BlockedExamOutlet != null) {
				BlockedExamOutlet.Dispose ();
				BlockedExamOutlet = null;
			}

			if (UnblockedExamOutlet != null) {
				UnblockedExamOutlet.Dispose ();
				UnblockedExamOutlet = null;
			}
		}
	}
}
