/*
 * Runs a view whose window ends the application when it goes away: ViewWillAppear sets
 * SessionSettings.CloseApplication, and ViewWillDisappear terminates the app while that flag is
 * still set.
 */
using System;
using AppKit;
using Foundation;
using DorreLia.Models;
using DorreLia.Controls;

namespace DorreLia.Views
{
    public partial class NotificationController : NSViewController
    {
        public NotificationController(IntPtr handle) : base(handle)
        {
        }

        public override void ViewWillDisappear()
        {
            base.ViewWillDisappear();
            if (SessionSettings.CloseApplication == true) { NSApplication.SharedApplication.Terminate(this); }
        }

        public override void ViewWillAppear()
        {
            // Set before the base call so closing this window quits the app, even if another
            // controller such as ActivationController left the flag false.
            SessionSettings.CloseApplication = true;
            base.ViewWillAppear();
            if (View.Window.Delegate == null)
            {
                View.Window.Delegate = new EBBNSWindowControllerDelegate();
            }
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
        }

        public override NSObject RepresentedObject
        {
            get
            {
                return base.RepresentedObject;
            }
            set
            {
                base.RepresentedObject = value;
            }
        }
    }
}
