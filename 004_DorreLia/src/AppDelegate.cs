/*
 * Gates launch on macOS Accessibility trust and reacts to display changes. When DeviceService
 * reports a major version above 11, DidFinishLaunching asks the system whether the process is
 * trusted. If it is not, it raises a critical notice and requests termination, and it then stores
 * 0 under the force-click key. ScreenParametersChanged hands each display change to a freshly
 * created ScreenLockDown.
 */
using Newtonsoft.Json.Linq;
using AppKit;
using Foundation;
using DorreLia.Logic;
using DorreLia.Models;
using DorreLia.Services;

namespace DorreLia
{
    [Register("AppDelegate")]
    public class AppDelegate : NSApplicationDelegate
    {
        public AppDelegate()
        {
        }

        public override void DidFinishLaunching(NSNotification notification)
        {
            var deviceService = new DeviceService();
            if (deviceService.MajorVersion > 11)
            {
                // Setting AXTrustedCheckOptionPrompt to true makes the trust check show the system
                // dialog for granting Accessibility access when the process is not yet trusted.
                var keys = new NSObject[] { new NSString("AXTrustedCheckOptionPrompt") };
                var values = new NSObject[] { NSNumber.FromBoolean(true) };
                var options = NSDictionary.FromObjectsAndKeys(values, keys);

                if (AppServices.IsProcessTrustedWithOptions(options) == false)
                {
                    var message = "DorreLia requires accesss to Accessibility and Automation, set permissions and relaunch EBB.";
                    NotificationService.Notify(message, "Accessibilty & Automation Permissions", NSAlertStyle.Critical);
                    NSApplication.SharedApplication.Terminate(this);
                }

                NSUserDefaults.StandardUserDefaults.SetInt(0, "com.apple.trackpad.forceClick");
            }
        }

        public override void WillTerminate(NSNotification notification)
        {
        }

        public override void ScreenParametersChanged(NSNotification notification)
        {
            var screenLockDown = new ScreenLockDown();
            screenLockDown.ScreenChange();
        }

        public override void DidHide(NSNotification notification)
        {
            base.DidHide(notification);
        }

        public override void WillHide(NSNotification notification)
        {
            base.WillHide(notification);
        }
    }
}
