using Foundation;

namespace DorreLia
{
    [Register("ViewController")]
    partial class ViewController
    {
        [Outlet]
        AppKit.NSTextField ExpirationDate { get; set; }

        [Outlet]
        AppKit.NSTextField SchoolName { get; set; }

        [Outlet]
        AppKit.NSView Welcome { get; set; }

        void ReleaseDesignerOutlets()
        {
            if (ExpirationDate != null)
            {
                ExpirationDate.Dispose();
                ExpirationDate = null;
            }

            if (Welcome != null)
            {
                Welcome.Dispose();
                Welcome = null;
            }

            if (SchoolName != null)
            {
                SchoolName.Dispose();
                SchoolName = null;
            }
        }
    }
}
