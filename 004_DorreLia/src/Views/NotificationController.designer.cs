using Foundation;

namespace DorreLia.Views
{
    [Register("NotificationController")]
    partial class NotificationController
    {
        [Outlet]
        AppKit.NSTextField MessageOutlet { get; set; }

        [Outlet]
        AppKit.NSTextField TitleOutlet { get; set; }

        void ReleaseDesignerOutlets()
        {
            if (TitleOutlet != null)
            {
                TitleOutlet.Dispose();
                TitleOutlet = null;
            }

            if (MessageOutlet != null)
            {
                MessageOutlet.Dispose();
                MessageOutlet = null;
            }
        }
    }
}
