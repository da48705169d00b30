/*
 * Drives the activation screen, which shows either an activated or an unactivated layout depending
 * on SessionSettings.AppSettings.IsActivated. Its one button toggles between sending a typed code
 * through ApiRestCalls and deactivating. A successful activation is saved, then school settings
 * are fetched and the outcome is shown in StatusNotice. Deactivation, and an activation refused by
 * the IsOSToNew check, delete current.enc and app.enc and reset the shared SessionSettings. Close
 * clears the CloseApplication flag only when activated, so ViewWillDisappear otherwise terminates
 * the app.
 */
using System;
using System.IO;
using AppKit;
using Foundation;
using DorreLia.Services;
using DorreLia.Models;
using DorreLia.Controls;

namespace DorreLia
{
    public partial class ActivationController : NSViewController
    {
        public ActivationController(IntPtr handle) : base(handle)
        {
        }

		public override void ViewWillDisappear()
		{
			base.ViewWillDisappear();
            // While SessionSettings.CloseApplication is still true, closing this window quits the
            // whole application; Close clears the flag first when the app should keep running.
            if (SessionSettings.CloseApplication == true) { NSApplication.SharedApplication.Terminate(this); }
		}

		public override void ViewWillAppear()
		{
			base.ViewWillAppear();
            // Assigns the shared delegate only when none is set, so a delegate already on this
            // window is kept.
            if (View.Window.Delegate == null)
            {
                View.Window.Delegate = new EBBNSWindowControllerDelegate();
            }
		}

		public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            if (SessionSettings.AppSettings.IsActivated == true) { setSuccessActivation(); } else { setDeactivation(); }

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

        partial void Activate(Foundation.NSObject sender)
        {
            // Clears any earlier status and disables the button; every return path below
            // re-enables it, directly or through setDeactivation.
            StatusNotice.Hidden = true;
            StatusNotice.StringValue = "";
            Activate_Button.Enabled = false;
            bool success = true;
            // When already activated, the button acts as Deactivate: files are removed if present,
            // the session gets fresh settings, and the method returns before the OS check.
            if (SessionSettings.AppSettings.IsActivated == true)
            {
                    if (File.Exists(Path.Combine(Models.Folders.EBBApplicationSettings, "current.enc")))
                    {
                        File.Delete(Path.Combine(Models.Folders.EBBApplicationSettings, "current.enc"));
                    }
                    if (File.Exists(Path.Combine(Models.Folders.EBBApplicationSettings, "app.enc")))
                    {
                        File.Delete(Path.Combine(Models.Folders.EBBApplicationSettings, "app.enc"));
                    }
                SessionSettings.AppSettings = new AppSettings();
                SessionSettings.SchoolSettings = new SchoolSettings();
                SessionSettings.SchoolSettingInitialized = false;
               setDeactivation();
                return;
            }
            else
            {
                

                ApiRestCalls _api = new ApiRestCalls();
               

                AppSettings resultSettings = _api.GetActivationPost(ActivateCodeText.StringValue);

                // Success is judged only by IsActivated on the returned settings.
                if (resultSettings.IsActivated == true)
                {
                // The new settings are saved and put in the session before school settings are
                // fetched; that fetch's outcome is read from SchoolSettingInitialized, not a
                // return value.
                AppSettingsService _appSettingsSevice = new AppSettingsService();
                _appSettingsSevice.SaveApplicationSettingsFile(resultSettings);
                SessionSettings.AppSettings = resultSettings;
                    SchoolSettingsService _schoolSettingsService = new SchoolSettingsService();
                    _schoolSettingsService.SetSchoolSettings();
                    if (SessionSettings.SchoolSettingInitialized == true)
                    {
                        StatusNotice.Hidden = false;
                        StatusNotice.TextColor = NSColor.Blue;
                        StatusNotice.StringValue = "Activation successful!";

                    }
                    else
                    {
                        StatusNotice.Hidden = false;
                        StatusNotice.TextColor = NSColor.Red;
                        StatusNotice.StringValue = "Activation successful, but unable to get school's settings.";
                    }
                }
                else
                {
                    // A rejected code leaves the layout as it was and returns early, so the OS
                    // check runs only after a successful activation.
                    Activate_Button.Enabled = true;
                    success = false;
                    StatusNotice.Hidden = false;
                    StatusNotice.TextColor = NSColor.Red;
                    StatusNotice.StringValue = "Unable to activate DorreLia.";
                    return;
                }
                
            }
            if (success == true) { setSuccessActivation(); }
            Activate_Button.Enabled = true;
            VerifyOSVersion verify = new VerifyOSVersion();
            // When IsOSToNew returns true, the activation just saved is undone exactly like
            // deactivation, and verify._message is shown as a critical notification.
            if (verify.IsOSToNew() == true)
            {
                if (File.Exists(Path.Combine(Models.Folders.EBBApplicationSettings, "current.enc")))
                {
                    File.Delete(Path.Combine(Models.Folders.EBBApplicationSettings, "current.enc"));
                }
                if (File.Exists(Path.Combine(Models.Folders.EBBApplicationSettings, "app.enc")))
                {
                    File.Delete(Path.Combine(Models.Folders.EBBApplicationSettings, "app.enc"));
                }

                SessionSettings.AppSettings = new AppSettings();
                SessionSettings.SchoolSettings = new SchoolSettings();
                SessionSettings.SchoolSettingInitialized = false;
                setDeactivation();
                Services.NotificationService.Notify("DorreLia", verify._message, NSAlertStyle.Critical);

            }
        }

        partial void Close(Foundation.NSObject sender)
        {
            if (SessionSettings.AppSettings.IsActivated == true)
            {
                // CloseApplication must be false before the window closes, or ViewWillDisappear
                // would terminate the app right after the Activate_Welcome segue.
                PerformSegue("Activate_Welcome", this);
                SessionSettings.CloseApplication = false;
                View.Window.Close();
            }
            else
            {
                NSApplication.SharedApplication.Terminate(this);
            }
        }

        void setSuccessActivation()
        {
            ActivateCodeText.Hidden = true;
            ActivationCodeLabel.Hidden = true;
            ActivationNotice.Hidden = false;
            SchoolSettingsButton.Enabled = true;
            // Shows whatever school settings were last loaded into the session.
            ActivationNotice.StringValue = "Your version of DorreLia is currently activated.  It is activated to run at " + SessionSettings.SchoolSettings.SchoolName;
            Activate_Button.Title = "Deactivate";
        }

        void setDeactivation()
        {
            ActivateCodeText.Hidden = false;
            ActivationCodeLabel.Hidden = false;
            ActivationNotice.Hidden = true;
            SchoolSettingsButton.Enabled = false;
            ActivationNotice.StringValue = "";
            Activate_Button.Title = "Activate";
            Activate_Button.Enabled = true;
        }

        partial void SchoolSettings_Action(Foundation.NSObject sender)
        {
            // Refetches school settings; the button is enabled only by setSuccessActivation.
            StatusNotice.Hidden = true;
            StatusNotice.StringValue = "";
            SchoolSettingsService _schoolsettings = new SchoolSettingsService();
            _schoolsettings.SetSchoolSettings();
            if (SessionSettings.SchoolSettingInitialized == true)
            {
                StatusNotice.TextColor = NSColor.Blue;
                StatusNotice.StringValue = "School's settings updated.";
                StatusNotice.Hidden = false;
            }
            else
            {
                StatusNotice.TextColor = NSColor.Red;
                StatusNotice.StringValue = "Unable to load school's settings";
                StatusNotice.Hidden = false;
            }

        }
    }
}
