/*
 * Offers to resume or discard an exam that was left unfinished. ViewDidLoad loads the exam
 * settings from file and shows the title, plus the password field if the school requires a
 * recovery password. Recover checks that password, sets IsRecovery and moves to the exam screen.
 * Delete removes the exam's backup files, closes the settings file and returns to the welcome
 * screen. ViewWillAppear sets CloseApplication to true, and each navigation clears it before
 * closing the window; any other close, or Exit, quits the app.
 */
using AppKit;
using Foundation;
using DorreLia.Models;
using DorreLia.Services;
using System;
using System.IO;
using DorreLia.Models.Common;
using DorreLia.Controls;

namespace DorreLia
{
    [Register("RecoverExamController")]
    public partial class RecoverExamController : NSViewController
    {
        /// <summary>
        /// Created in the constructor so it is ready before ViewDidLoad reads the settings file.
        /// </summary>
        private ExamSettingService examSettingService;

        /// <summary>
        /// Unlike the download screen, the flag is not reset here; ViewWillAppear sets it instead.
        /// </summary>
        public override void ViewWillDisappear()
        {
            base.ViewWillDisappear();
            if (SessionSettings.CloseApplication)
                NSApplication.SharedApplication.Terminate(this);
        }
		public override void ViewWillAppear()
		{
			SessionSettings.CloseApplication = true;
			base.ViewWillAppear();
			if (View.Window.Delegate == null)
				View.Window.Delegate = new EBBNSWindowControllerDelegate();
		}
		public RecoverExamController(IntPtr handle) : base(handle)
        {
            examSettingService = new ExamSettingService();
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();
            // The file's contents replace the session exam settings before LoadRecoveryInformation
            // and the actions read them.
            SessionSettings.ExamSettings = examSettingService.OpenSettingsFile();

            LoadRecoveryInformation();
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

        private void LoadRecoveryInformation()
        {
            RecoveredExamName.StringValue = SessionSettings.ExamSettings.Title;

            // Unblocked-mode exams are shown with a green title.
            if (SessionSettings.ExamSettings.ExamTypeId == ExamTypes.UnBlockedMode)
                RecoveredExamName.TextColor = NSColor.SystemGreen;

            // The label, the input and the password field are shown and enabled together, or
            // hidden and disabled together.
            if (SessionSettings.SchoolSettings.RecoveryPasswordEnable)
            {
                ExamPasswordInputOutlet.Hidden = false;
                ExamPasswordTextOutlet.Hidden = false;
                ExamPassword.Enabled = true;
            }
            else
            {
                ExamPasswordInputOutlet.Hidden = true;
                ExamPasswordTextOutlet.Hidden = true;
                ExamPassword.Enabled = false;
            }

            RecoveredExamName.StringValue = SessionSettings.ExamSettings.Title;
        }

        partial void Delete(NSObject sender)
        {
            if (NotificationService.NotifyOkCancel("Recover Exam Delete", "If you delete this exam you will NOT be able to re-enter it."))
            {
                try
                {
                    // Files are numbered from 1 while the loop starts at 0. For example,
                    // EssayCount 2 removes "-question-1.exm", "-log-question-1.exm",
                    // "-question-2.exm" and "-log-question-2.exm". A count of 0 removes none.
                    for (int i = 0; i < SessionSettings.ExamSettings.EssayCount; i++)
                    {
                        // delete the essays
                        ExamEncryptionService.EncryptAndDeleteBackupFiles(SessionSettings.ExamSettings.BackupFileName + "-question-" + (i + 1).ToString() + ".exm");
                        ExamEncryptionService.EncryptAndDeleteBackupFiles(SessionSettings.ExamSettings.BackupFileName + "-log-question-" + (i + 1).ToString() + ".exm");
                    }

                    // Multiple-choice files exist only when the exam has such questions.
                    if (SessionSettings.ExamSettings.MultipleChoiceCount > 0)
                    {
                        // delete the recovery logs
                        ExamEncryptionService.EncryptAndDeleteBackupFiles(SessionSettings.ExamSettings.BackupFileName + "-log-mchoice.exm");

                        // delete the multiple choice questions
                        ExamEncryptionService.EncryptAndDeleteBackupFiles(SessionSettings.ExamSettings.BackupFileName + "-mchoice.exm");
                    }
                
                    // delete the main recovery log file
                    ExamEncryptionService.EncryptAndDeleteBackupFiles(Path.Combine(Folders.EBBApplicationSettingsExams, SessionSettings.ExamSettings.ExamFolder + "/recoveryLog.exm"));
                    // This is inside the try, so a failure here is logged and reported like a file
                    // failure.
                    examSettingService.CloseExamSettingsFile(SessionSettings.ExamSettings);
                }
                catch (Exception ex)
                {
                    ErrorLogService.WriteErrorLog("RecoveryExamService", "Delete Recover", ex.Message);
                    NotificationService.Notify("Recovery - Delete Exam Error", "There was an error removing the exam, please contact support.", NSAlertStyle.Critical);
                    // Returning leaves this screen open with the flag still true.
                    return;
                }

                // The segue runs first, then the flag is cleared, then the window closes, so
                // ViewWillDisappear does not terminate.
                PerformSegue("ExamRecovery_Welcome", this);
                SessionSettings.CloseApplication = false;
                View.Window.Close();
            }
        }

        partial void Exit(NSObject sender)
        {
            NSApplication.SharedApplication.Terminate(this);
        }

        partial void Recover(NSObject sender)
        {
            // The password is checked only when enabled, and both sides are trimmed. For example,
            // " secret " matches "secret". A mismatch returns without navigating.
            if (SessionSettings.SchoolSettings.RecoveryPasswordEnable && (ExamPassword.StringValue.Trim() != SessionSettings.SchoolSettings.RecoveryPassword.Trim()))
            {
                NotificationService.Notify("Recovery Password", "The exam recovery password is wrong.");
                return;
            }

            // The recovery flag is set before the segue so the exam screen can see it.
            SessionSettings.IsRecovery = true;
            PerformSegue("ExamRecovery_Exam", this);
            SessionSettings.CloseApplication = false;
            View.Window.Close();
        }
    }
}
