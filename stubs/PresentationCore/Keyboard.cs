// Stand-in for WPF's keyboard device (System.Windows.Input.Keyboard in PresentationCore), which
// Mono does not ship: the exam screen's status bar asks it whether Insert is toggled. This
// unsigned assembly of that name lies beside DorreLia.exe, which is built against it. It answers
// from the host through WinForms; X11 keeps a toggle state only for the lock keys, so any other
// key is reported as not toggled.
using System.Windows.Forms;

namespace System.Windows.Input
{
    public static class Keyboard
    {
        public static bool IsKeyToggled(Key key)
        {
            switch (key)
            {
                case Key.CapsLock:
                    return Control.IsKeyLocked(Keys.CapsLock);
                case Key.NumLock:
                    return Control.IsKeyLocked(Keys.NumLock);
                case Key.Scroll:
                    return Control.IsKeyLocked(Keys.Scroll);
                default:
                    return false;
            }
        }
    }
}
