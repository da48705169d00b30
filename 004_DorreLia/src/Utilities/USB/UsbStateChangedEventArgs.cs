/*
 * Declares the kinds of USB state change and a handler delegate that receives the event arguments
 * without a sender parameter.
 */
namespace DorreLia.Utilities.USB
{
    public enum UsbStateChange
    {
        Added,
        Removing,
        Removed
    }


    public delegate void UsbStateChangedEventHandler(UsbStateChangedEventArgs e);
}

namespace DorreLia.Utilities.USB
{
    public class UsbStateChangedEventArgs : System.EventArgs
    {
    }
}
