using Foundation;

namespace DorreLia
{
	partial class DownloadExamsController
	{
		[Outlet]
		AppKit.NSButton DownloadExamOutlet { get; set; }

		[Outlet]
		AppKit.NSTextField ErrorNotice { get; set; }

		[Outlet]
		AppKit.NSSecureTextField Password { get; set; }

		[Outlet]
		AppKit.NSTextField PasswordLabel { get; set; }

		[Outlet]
		AppKit.NSTextField Username { get; set; }

		[Outlet]
		AppKit.NSTextField UsernameLabel { get; set; }

		[Action ("DownloadExams:")]
		partial void DownloadExams (Foundation.NSObject sender);

		[Action ("SkipButtonAction:")]
		partial void SkipButtonAction (Foundation.NSObject sender);

		void ReleaseDesignerOutlets ()
		{
			if (DownloadExamOutlet != null) {
				DownloadExamOutlet.Dispose ();
				DownloadExamOutlet = null;
			}

			if (ErrorNotice != null) {
				ErrorNotice.Dispose ();
				ErrorNotice = null;
			}

			if (Password != null) {
				Password.Dispose ();
				Password = null;
			}

			if (PasswordLabel != null) {
				PasswordLabel.Dispose ();
				PasswordLabel = null;
			}

			if (Username != null) {
				Username.Dispose ();
				Username = null;
			}

			if (UsernameLabel != null) {
				UsernameLabel.Dispose ();
				UsernameLabel = null;
			}
		}
	}
}
