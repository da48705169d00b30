using Foundation;

namespace DorreLia.Views
{
    [Register("EBBNSWindowController")]
    partial class EBBNSWindowController
    {
        void ReleaseDesignerOutlets()
        {
        }
    }
}
