/*
 * Drives the welcome screen: it fills in the school's intro text, version and expiration date from
 * the shared session settings, then sends the user to activation, the next step or out of the app.
 * StartControl decides whether the program is set up, and ViewDidLoad adds the expiration check on
 * top of it. The label on the Continue button ("Continue" or "Exit") is the state that the
 * Continue action reads later. The shared CloseApplication flag makes the app quit when this
 * window disappears, unless a button action clears the flag first.
 */
using System;
using System.Text.RegularExpressions;
using AppKit;
using DorreLia.Controls;
using Foundation;
using DorreLia.Models;
using DorreLia.Services;

namespace DorreLia
{
    [Register("WelcomeController")]
    public class WelcomeController : NSViewController
    {
        /// <summary>
        /// True while the school settings can be used. StartControl resets it and clears it only in
        /// API mode with uninitialized school settings; it picks the intro text and suppresses the
        /// expiration alert.
        /// </summary>
        private bool isActivated = true;

        [Outlet]
        private NSButton ActivationButtonText { get; set; }

        [Outlet]
        private NSButton Continue_ButtonLabel { get; set; }

        [Outlet]
        private NSTextField ExpirationDate { get; set; }

        [Outlet]
        private NSTextField SchoolName { get; set; }

        [Outlet]
        private NSTextView WelcomeText { get; set; }

        public WelcomeController (IntPtr handle) : base (handle)
        {
        }

        public override void ViewWillDisappear()
        {
            base.ViewWillDisappear();
            // Closing the window without going through a button quits the app; the flag is then
            // set back to true so the next appearance starts armed again.
            if (SessionSettings.CloseApplication)
                NSApplication.SharedApplication.Terminate(this);
            SessionSettings.CloseApplication = true;
        }
       public override void ViewWillAppear()
        {
            base.ViewWillAppear();
            // A delegate is assigned only when the window has none, so a delegate that is already
            // set is never replaced.
            if (View.Window.Delegate == null)
                View.Window.Delegate = new EBBNSWindowControllerDelegate();
            SessionSettings.CloseApplication = true;
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            // StartControl runs first so that the expiration check below can override the button
            // title it sets.
            StartControl();
            if (SessionSettings.SchoolSettings.ExpirationDate < DateTime.Now)
            {
                Continue_ButtonLabel.Title = "Exit";
                // A program that is not set up has already been given Exit and a message, so the
                // alert is shown only for activated setups.
                if (isActivated)
                    NotificationService.NotifyOk("DorreLia","You have reached this semester's expiration contact you school administrators for an update.", NSAlertStyle.Critical);
            }
        }
        public void StartControl()
        {
            WelcomeText.Editable = false;
            Continue_ButtonLabel.Title = "Continue";
            isActivated = true;
            // Visible only in API mode, per the branch below.
            ActivationButtonText.Hidden = true;  // hide the activation button until we determine if version can be activated
            if (SessionSettings.AppSettings.IsApi)
            {
                ActivationButtonText.Enabled = true;
                ActivationButtonText.Hidden = false;
                if (!SessionSettings.SchoolSettingInitialized)
                {  
                    Continue_ButtonLabel.Title = "Exit";   // program is not setup - display exit button
                    isActivated = false;
                }
            }    
            LoadIntroText();
            // ToShortDateString follows the current culture's short date format.
            ExpirationDate.StringValue = "Expires on: " + SessionSettings.SchoolSettings.ExpirationDate.ToShortDateString();
            // For example, version 3.1 and school North give "Version 3.1 -North".
            SchoolName.StringValue = "Version " + SessionSettings.AppSettings.MacEBBVersion + " -" + SessionSettings.SchoolSettings.SchoolName;
        }

        private void LoadIntroText()
        {
            if (!isActivated)
            {
                LoadNoSchoolSettings();
                return;
            }
            LoadWelcomeApi();
        }
        private void LoadWelcomeApi()
        {
            WelcomeText.Hidden = false;
            WelcomeText.Value = GetAttributedStringFromHtml(SessionSettings.SchoolSettings.WelcomeText);
        }

         public string GetAttributedStringFromHtml(string html)
        {
            // Closing paragraph tags become line breaks before every tag is stripped, so
            // "<p>Hi</p><b>x</b>" becomes "Hi", a newline, then "x".
            html = html.Replace("</p>", Environment.NewLine);
            return Regex.Replace(html, "<[^>]*>", string.Empty);
        }
 
        private void LoadNoSchoolSettings()
        {
            WelcomeText.Hidden = false;
            if (SessionSettings.AppSettings.IsActivated)  // activated == program has downloaded school info.
                WelcomeText.Value = "DorreLia is activated, but unable to read the school settings.  Click 'Code' and then the 'School Setttings' button to try to downlaod your school's settings.";
            else
                WelcomeText.Value = "DorreLia is NOT activated.";
           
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

        [Action("ActivationButton:")]
        private void ActivationButton(NSObject sender)
        {
            // The flag is cleared before Close, so ViewWillDisappear lets the segue's window live
            // instead of terminating.
            PerformSegue("Welcome_Activation", this);
            SessionSettings.CloseApplication = false;
            View.Window.Close();
        }

        [Action("Continue:")]
        private void Continue(NSObject sender)
        {
            // The title set by StartControl or ViewDidLoad decides the route; any title other than
            // "Continue" terminates the app.
            if (Continue_ButtonLabel.Title =="Continue")
            {
                // Course list auto-loading takes precedence over exam type selection; the student
                // input screen is used when neither is set.
                if (SessionSettings.SchoolSettings.AutoLoadCourseList)
                    PerformSegue("Welcome_DownloadExams", this);
                else if (SessionSettings.SchoolSettings.SelectExamType)
                    PerformSegue("Welcome_SelectExamType", this);
                else
                    PerformSegue("Welcome_StudentInput", this);
            }
            else
                NSApplication.SharedApplication.Terminate(this);

            SessionSettings.CloseApplication = false;
            View.Window.Close();
        }

        private void ReleaseDesignerOutlets()
        {
            // Each outlet is disposed once and then nulled, so a second call skips outlets that
            // are already released.
            if (ActivationButtonText != null)
            {
                ActivationButtonText.Dispose();
                ActivationButtonText = null;
            }
            if (Continue_ButtonLabel != null)
            {
                Continue_ButtonLabel.Dispose();
                Continue_ButtonLabel = null;
            }
            if (ExpirationDate != null)
            {
                ExpirationDate.Dispose();
                ExpirationDate = null;
            }
            if (SchoolName != null)
            {
                SchoolName.Dispose();
                SchoolName = null;
            }
            if (WelcomeText != null)
            {
                WelcomeText.Dispose();
                WelcomeText = null;
            }
        }
    }
}
