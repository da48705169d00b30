/*
 * Window delegate whose only override, WillMove, passes the notification to the base delegate and
 * adds no behavior of its own.
 */
using AppKit;
using CoreGraphics;
using DorreLia.Logic;
using DorreLia.Models;
using Foundation;


namespace DorreLia.Controls
{
    public class EBBNSWindowDelegate : NSWindowDelegate
    {
        public override void WillMove(NSNotification notification)
        {
            base.WillMove(notification);
        }
    }
}
