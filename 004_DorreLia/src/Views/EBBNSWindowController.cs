/*
 * Window controller built from a native handle, adding nothing to NSWindowController.
 */
using System;
using AppKit;
using Foundation;

namespace DorreLia.Views
{
    public partial class EBBNSWindowController : NSWindowController
    {
        public EBBNSWindowController(IntPtr handle) : base(handle)
        {
        }
    }
}
