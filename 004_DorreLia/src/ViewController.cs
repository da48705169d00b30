/*
 * Routes the splash window to its next screen once it appears. ViewDidAppear flags school settings
 * as initialized and builds StartUp. On success it segues to activation when the app is not
 * activated, to exam recovery when RecoverExam.IsRecovery is true, and otherwise to welcome. A
 * failed start-up shows its message in a critical alert. Any exception is logged rather than
 * rethrown, so control still reaches the window close at the end.
 */
using System;
using AppKit;
using DorreLia.Models;
using DorreLia.Logic;
using DorreLia.Services;
using Foundation;

namespace DorreLia
{
    public partial class ViewController : NSViewController
    {
        public ViewController(IntPtr handle) : base(handle)
        {
        }

        public override void ViewDidLoad()
        {
            View.Layer.BackgroundColor = NSColor.White.CGColor;
            base.ViewDidLoad();
        }

        public override void ViewDidAppear()
        {
            base.ViewDidAppear();
            // The flag is set before StartUp is constructed, so it is in place ahead of any
            // start-up work.
            SessionSettings.SchoolSettingInitialized = true;
            var startUp = new StartUp();

            try
            {
                if (startUp.IsStartUpSuccess)
                {
                    // go to activation screen
                    if (!SessionSettings.AppSettings.IsActivated)
                    {
                        PerformSegue("Splash_Activation", this);
                    }
                    else
                    {
                        // go to recover exam screen
                        var recoverExam = new RecoverExam();
                        if (recoverExam.IsRecovery())
                        {
                            PerformSegue("Splash_RecoverExam", this);
                        }
                        else
                        {
                            // go to login
                            PerformSegue("Splash_Welcome", this);
                        }
                    }
                }
                else
                {
                    // Termination is requested only when NotifyOk returns true; otherwise
                    // execution falls through to closing the window.
                    if (NotificationService.NotifyOk("DorreLia Error", startUp.Message, NSAlertStyle.Critical))
                    {
                        NSApplication.SharedApplication.Terminate(this);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and execution continues to the window
                // close below.
                ErrorLogService.WriteErrorLog("View Controller Startup", "View did appear", ex.Message);
            }

            // close window
            View.Window.Close();
        }

        public override void PrepareForSegue(NSStoryboardSegue segue, NSObject sender)
        {
            base.PrepareForSegue(segue, sender);

            // Each known identifier is matched but needs no preparation, so every segue gets only
            // the base behaviour.
            switch (segue.Identifier)
            {
                case "Splash_Activation":
                    break;
                case "Splash_Welcome":
                    break;
                case "Splash_RecoverExam":
                    break;
            }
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
