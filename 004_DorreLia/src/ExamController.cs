/*
 * Runs the exam window. At load it builds one rich-text editor tab for each essay question, an
 * optional document tab, and a multiple-choice tab placed last, then starts a timer. Each timer
 * tick refreshes the clocks and triggers an autosave after 15 minutes. For locked exams (type 1)
 * the tick also re-mutes sound now and then and re-enters the locked full-screen mode when a
 * lockdown flag is raised. Locked exams also change system settings through shell scripts,
 * AppleScript and hidutil, and the final screen undoes those changes. Toolbar, find and
 * spell-check actions all act on SessionSettings.SelectedEditor, which tab changes keep current,
 * and finishing runs FinishExam, then CompleteExam, then ShowFinalScreen.
 */
using AppKit;
using CoreFoundation;
using CoreGraphics;
using Foundation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json;
using System.Threading;
using DorreLia.Controls;
using DorreLia.Models;
using DorreLia.Services;
using Xamarin.Essentials;
using System.Timers;
using System.Drawing;

namespace DorreLia
{
    [Register("ExamController")]
    public class ExamController : NSViewController
    {
        #region Private Variables
        /// <summary>
        /// Name of the encrypted final exam file. CompleteExam sets it, and NetworkRetry_Action
        /// reuses it to upload the same file again. It stays empty until the exam is completed.
        /// </summary>
        private string FinalExamName = "";
        /// <summary>
        /// Token returned when ViewDidLoad registers ResizeObserver for the window resize
        /// notification. It is stored here and not used again in this class.
        /// </summary>
        NSObject NSWindowDidResizeNotificationObject;
        /// <summary>
        /// Created in ViewDidLoad before ExamStartUp, which saves the settings file through it. The
        /// timer handler also uses it on every autosave.
        /// </summary>
        private ExamSettingService _examSettingService;

        /// <summary>
        /// Multiple-choice answers restored from backup during recovery. It stays null on a fresh
        /// start and is passed unchanged to whichever multiple-choice view BuildMultipleChoice
        /// creates.
        /// </summary>
        List<MultipleChoice> _answers;

        /// <summary>
        /// One editor per essay tab, in question order, so index i holds question i + 1.
        /// LoadEssayQuestions and CompileExamService depend on this order, and ExamStartUp needs at
        /// least one entry.
        /// </summary>
        List<EBBNSTextEditor> _eBBNSTextEditors;
        /// <summary>
        /// Scroll views that wrap the editors, added in the same order by CreateTab. ResizeView
        /// repositions every one of them whenever an essay tab or the split layout is shown.
        /// </summary>
        List<EBBNSScroller> _scrollers;
        private DeviceService device = new DeviceService();
        private SystemSettingService systemSettingService = new SystemSettingService();
        private TimerService timerService;
        private ManageMultipleChoiceService _manageMultipleChoiceService;
        /// <summary>
        /// Set by ShowFinalScreen when the upload failed, so ExitButton_Action opens the manual
        /// upload page before terminating the app.
        /// </summary>
        bool IsOpenManualUpload = false;
        /// <summary>
        /// One spell checker instance, created in ViewDidLoad and handed to every editor that
        /// CreateTab builds.
        /// </summary>
        NSSpellChecker spellChecker;
        /// <summary>
        /// Count-only multiple-choice view, used when the settings carry no question list.
        /// BuildMultipleChoice creates either this or mcQuestionView, never both.
        /// </summary>
        MultipleChoiceView mcView;
        /// <summary>
        /// Multiple-choice view built from the question list in the settings. ResizeView sizes it
        /// to the full tab content area.
        /// </summary>
        MultipleChoiceQuestionView mcQuestionView;
        /// <summary>
        /// Document display placed inside SplitViewBoxOutlet when an exam file is configured. It
        /// stays null otherwise, and ResizeView checks for null before moving it.
        /// </summary>
        EBBExamDisplayControl examView = null;
        /// <summary>
        /// Created in ViewDidLoad right after ExamStartUp. Its LastSave value decides when the
        /// timer handler performs the next autosave.
        /// </summary>
        AutoSaveService autoSaveService;
        /// <summary>
        /// Holds the current spelling suggestions. InsertSuggestions replaces it for each
        /// misspelled word, and SpellSuggestions reads the clicked row from it.
        /// </summary>
        SpellCheckDataSource spellCheckDataSource = new SpellCheckDataSource();
        /// <summary>
        /// True only when DisableSound muted output that was not already muted. EnableSound uses it
        /// so it unmutes only a mute this controller applied.
        /// </summary>
        bool DidEBBMuteSound = false;
        /// <summary>
        /// Screen saver delay read before it was set to zero. A value of zero means nothing was
        /// changed, so EnableScreenSaver restores nothing.
        /// </summary>
        int ScreenSaverTime = 0;
        /// <summary>
        /// Counts timer ticks since sound was last re-muted. Once it passes 30, the handler calls
        /// DisableSound again and resets it to 0.
        /// </summary>
        int AudioMuteCounter = 0;
        /// <summary>
        /// Equals 1 when the exam document tab sits at index 0 of ExamTabView, otherwise 0. It maps
        /// question ids to tab indexes: with a document tab, question 2 sits at index 2 - 1 + 1 =
        /// 2.
        /// </summary>
        int preTab = 0;
        /// <summary>
        /// Raised by FinishExam just before it calls ResizeView, so scrollers near the top are not
        /// moved down and shortened. ResizeView clears it at the end of every run.
        /// </summary>
        bool finishExamButton = false;
        /// <summary>
        /// True while the document box is shown beside an essay tab or the multiple-choice tab.
        /// SplitView flips it, and ResizeView and ReturnExam_Action read it.
        /// </summary>
        bool IsSplitView = false;
        /// <summary>
        /// Set by MapKeys after the key mapping script is launched. ShowFinalScreen runs
        /// RemoveKeyMapping only when it is true.
        /// </summary>
        bool IsButtonsRemapped = false;
        /// <summary>
        /// Set when a find reaches the end of the document. The next FindButtonAction then leaves
        /// "start at top" checked instead of clearing it.
        /// </summary>
        bool skipSettingStartAtTop = false;

        /// <summary>
        /// Alignment codes passed to the editor's SetAlignment and compared with CurrentAlignment
        /// in UpdateExamQuestionInformation. Any other value is shown as left aligned.
        /// </summary>
        const int LeftAlignment = 0;
        const int RightAlignment = 1;
        const int CenterAlignment = 2;

        #endregion


        #region Constructors

        /// <summary>
        /// Called by the Xamarin.Mac runtime with the native object handle. All setup happens
        /// later, in ViewDidLoad and ViewDidAppear.
        /// </summary>
        public ExamController(IntPtr handle) : base(handle)
        {
        }
        /// <summary>
        /// Runs cmd through bash -c and blocks until the process exits. Standard output is
        /// redirected, so it does not appear on the app's console.
        /// </summary>
        public static void Exec2(string cmd)
        {
            // Removes every backslash character before the command is wrapped in quotes. For
            // example, a\b becomes ab.
            var escapedArgs = cmd.Replace("\\", "");

            // The process runs without a window, and the shell is started directly rather than
            // through the OS shell launcher.
            var process = new Process()
            {
                StartInfo = new ProcessStartInfo
                {
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    FileName = "/bin/bash",
                    Arguments = $"-c \"{escapedArgs}\""
                }
            };

            process.Start();

            process.WaitForExit();
        }
        /// <summary>
        /// Runs a program directly, without a shell, and blocks until it exits. The arguments are
        /// the options followed by the path in double quotes, with any double quotes inside the
        /// path escaped.
        /// </summary>
        private static void ExecWithPath(string program, string options, string path)
        {
            // For example, ("/bin/chmod", "+x ", "/s/swiper.sh") yields the arguments +x
            // "/s/swiper.sh". A non-empty options string therefore has to end with a space.
            var process = new Process()
            {
                StartInfo = new ProcessStartInfo
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    FileName = program,
                    Arguments = options + "\"" + path.Replace("\"", "\\\"") + "\""
                }
            };

            process.Start();
            process.WaitForExit();
        }
        /// <summary>
        /// Sets the touch bar presentation mode to function keys through the defaults tool, then
        /// ends ControlStrip. It also writes the force click key into this app's standard user
        /// defaults. Called from ViewDidAppear only for locked exams above major version 10.
        /// </summary>
        private void SecureTouchPad()
        {
            Exec("defaults write com.apple.touchbar.agent PresentationModeGlobal -string functionKeys");
            // Ending ControlStrip makes the changed presentation default take effect when the
            // process starts again. RestoreSystemSystems ends it again after restoring settings.
            Exec("killall ControlStrip");
            NSUserDefaults.StandardUserDefaults.SetInt(0, "com.apple.trackpad.forceClick");
        }
        /// <summary>
        /// Writes a trackpad gesture script into the settings folder, makes it executable and runs
        /// it with sh. It then opens the same script in a new Terminal instance and waits one
        /// second. Any exception is written to the error log and swallowed.
        /// </summary>
        private void EnableSwipe()
        {
            try
            {

                // Fixed path shared with DisableSwipe, so both methods write to the same file.
                string FileLoc = Folders.EBBApplicationSettings + "/swiper.sh";
                // Opened in append mode, so the lines are added after any content already at this
                // path.
                using (StreamWriter outputFile = new StreamWriter(FileLoc, true))
                {
                    #region swipper.sh contents 
                    outputFile.WriteLine("#!/bin/sh");
                    // Writes 0 to the three- and four-finger vertical swipe gesture keys in both
                    // trackpad domains. It then calls the same activateSettings -u command that
                    // DisableDesktopSwipe and RestoreSystemSystems run.
                    outputFile.WriteLine(@"defaults write ""com.apple.driver.AppleBluetoothMultitouch.trackpad"" ""TrackpadFourFingerVertSwipeGesture"" '0'
defaults write ""com.apple.driver.AppleBluetoothMultitouch.trackpad"" ""TrackpadThreeFingerVertSwipeGesture"" '0'
defaults write ""com.apple.AppleMultitouchTrackpad"" ""TrackpadFourFingerVertSwipeGesture"" '0'
defaults write ""com.apple.AppleMultitouchTrackpad"" ""TrackpadThreeFingerVertSwipeGesture"" '0'
/System/Library/PrivateFrameworks/SystemAdministration.framework/Resources/activateSettings -u");
                    // Every generated script ends by clearing the screen and the shell history,
                    // then exiting with status 0.
                    outputFile.WriteLine("clear");
                    outputFile.WriteLine("history -c");
                    outputFile.WriteLine("exit 0");
                    #endregion
                }


                /* set permissions on the script */
                ExecWithPath("/bin/chmod", "+x ", FileLoc);

                // Runs the script in-process through sh and waits for it. The Terminal launch
                // below runs the script a second time in a separate process.
                ExecWithPath("/bin/sh", "", FileLoc);

                // open -a with -n starts a new Terminal instance and passes the script path as its
                // argument. This call does not wait for the script to finish.
                Process.Start(new ProcessStartInfo("open", "-a '/System/Applications/Utilities/Terminal.app' -n --args \"" + FileLoc + "\"")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Minimized
                });

                // Blocks the calling thread, which for callers in this class is the UI thread, for
                // one second after the Terminal launch.
                System.Threading.Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. The script file is left in place when this
                // path is taken.
                ErrorLogService.WriteErrorLog(ex.Message, "", "");
            }

        }
        /// <summary>
        /// Follows the same write, chmod, run, Terminal launch and one-second pause sequence as
        /// above. It also logs the script location and deletes the script afterwards. Any exception
        /// is logged and swallowed.
        /// </summary>
        private void DisableSwipe()
        {
            try
            {

                string FileLoc = Folders.EBBApplicationSettings + "/swiper.sh";
                // Append mode again, so if an earlier copy of swiper.sh is still present, the new
                // lines follow its contents.
                using (StreamWriter outputFile = new StreamWriter(FileLoc, true))
                {
                    #region swipper.sh contents 
                    outputFile.WriteLine("#!/bin/sh");
                    outputFile.WriteLine(@"defaults write ""com.apple.driver.AppleBluetoothMultitouch.trackpad"" ""TrackpadFourFingerVertSwipeGesture"" '0'
defaults write ""com.apple.driver.AppleBluetoothMultitouch.trackpad"" ""TrackpadThreeFingerVertSwipeGesture"" '0'
defaults write ""com.apple.AppleMultitouchTrackpad"" ""TrackpadFourFingerVertSwipeGesture"" '0'
defaults write ""com.apple.AppleMultitouchTrackpad"" ""TrackpadThreeFingerVertSwipeGesture"" '0'
/System/Library/PrivateFrameworks/SystemAdministration.framework/Resources/activateSettings -u");
                    outputFile.WriteLine("clear");
                    outputFile.WriteLine("history -c");
                    outputFile.WriteLine("exit 0");
                    #endregion
                }

                // Records the script path through the error log, with no error attached.
                ErrorLogService.WriteErrorLog("File location store: ", FileLoc, "");

                /* set permissions on the script */
                ExecWithPath("/bin/chmod", "+x ", FileLoc);

                // The in-process run finishes before the Terminal copy is launched, so the gesture
                // keys are already written by then.
                ExecWithPath("/bin/sh", "", FileLoc);

                Process.Start(new ProcessStartInfo("open", "-a '/System/Applications/Utilities/Terminal.app' -n --args \"" + FileLoc + "\"")
                {
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Minimized
                });

                // The delete below happens after this pause, so the Terminal copy has one second
                // to start reading the script before the file disappears.
                System.Threading.Thread.Sleep(1000);

                // Removes the script so it does not stay in the settings folder. A failure here is
                // caught and logged like any other step.
                File.Delete(FileLoc);
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog(ex.Message, "", "");
            }
        }


        /// <summary>
        /// Calls the store step before the secure step, then runs activateSettings -u.
        /// ShowFinalScreen later calls RestoreSystemSystems for the matching restore. Runs from
        /// ViewDidAppear only for locked exams above major version 10.
        /// </summary>
        private void DisableDesktopSwipe()
        {
            systemSettingService.StoreSystemSettingsOSX13Settings();
            systemSettingService.SecureSystemSettings();
            Exec("/System/Library/PrivateFrameworks/SystemAdministration.framework/Resources/activateSettings -u");
        }

        /// <summary>
        /// Undoes DisableDesktopSwipe and SecureTouchPad through the settings service, runs
        /// activateSettings -u, then ends ControlStrip so the touch bar rereads its defaults.
        /// Called from ShowFinalScreen under the same version and exam-type test used when applying
        /// them.
        /// </summary>
        private void RestoreSystemSystems()
        {
            systemSettingService.RestoreystemSettings();
            Exec("/System/Library/PrivateFrameworks/SystemAdministration.framework/Resources/activateSettings -u");
            Exec("killall ControlStrip");
        }

        /// <summary>
        /// Creates a touch bar object that is not stored or attached.
        /// </summary>
        private void Touchbar()
        {
            var obj = new NSTouchBar();
        }
        /// <summary>
        /// Writes a hidutil script that replaces the user key mapping, makes it executable and
        /// launches it in a new Terminal instance only; it is not run in-process like the swipe
        /// scripts. After a one-second pause it deletes the script, sets IsButtonsRemapped and ends
        /// Terminal. There is no exception handling here, so a file write failure propagates to
        /// ViewDidAppear.
        /// </summary>
        private void MapKeys()
        {

            // The path is fixed. With the append mode below, a leftover file from an earlier run
            // would have the new lines added after it.
            string mapKeyScript = Folders.EBBApplicationSettings + "/mapkey.sh";

            using (StreamWriter outputFile = new StreamWriter(mapKeyScript, true))
            {
                #region MapKeyScriptContents
                outputFile.WriteLine("#!/bin/sh");
                // Sets the UserKeyMapping property to this whole list in one hidutil call, with
                // each entry mapping a source usage to a destination usage. RemoveKeyMapping later
                // sets the same property to an empty list.
                outputFile.WriteLine(@"hidutil property --set '{""UserKeyMapping"":[{""HIDKeyboardModifierMappingSrc"":0x00070000003c,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0xff0100000010,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x00070000003d,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0xff0100000002,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x00070000003E,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x00070000003F,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x000700000040,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x000C000000B4,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x000700000041,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x000C000000CD,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x000700000042,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x000C000000B3,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x000700000043,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x000C000000E2,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x000700000044,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x000C000000EA,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x000700000045,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x000C000000E9,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x000C00000221,""HIDKeyboardModifierMappingDst"":0xff00000009},{""HIDKeyboardModifierMappingSrc"":0x000C000000CF,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x000C0000029F,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":1095216660483,""HIDKeyboardModifierMappingDst"":0x00070000002C},{""HIDKeyboardModifierMappingSrc"":0x7000000E6,""HIDKeyboardModifierMappingDst"":0x7000000E5},{""HIDKeyboardModifierMappingSrc"":0x7000000E2,""HIDKeyboardModifierMappingDst"":0x7000000E1},{""HIDKeyboardModifierMappingSrc"":0x7000000E4,""HIDKeyboardModifierMappingDst"":0x7000000E1},{""HIDKeyboardModifierMappingSrc"":0x7000000E0,""HIDKeyboardModifierMappingDst"":0x7000000E5},{""HIDKeyboardModifierMappingSrc"":0xFF00000003,""HIDKeyboardModifierMappingDst"":0x00070000002C}]}'");
                outputFile.WriteLine("clear");
                outputFile.WriteLine("history -c");
                outputFile.WriteLine("exit 0");
                #endregion
            }

            // set permissions
            ExecWithPath("/bin/chmod", "+x ", mapKeyScript);

            // The script runs inside the Terminal instance, not in this process, so its completion
            // is not awaited.
            Process.Start(new ProcessStartInfo("open", "-a '/System/Applications/Utilities/Terminal.app' -n --args \"" + mapKeyScript + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden
            }); 


            // The deletion below relies on this one-second pause for Terminal to have read the
            // script.
            System.Threading.Thread.Sleep(1000);

            File.Delete(mapKeyScript);
            // Set without checking the script's result. ShowFinalScreen uses this flag to decide
            // whether to call RemoveKeyMapping.
            IsButtonsRemapped = true;
            // Passes the Terminal process name to ProcessManagerService so the window opened for
            // the script does not stay behind.
            TerminateTerminal();
        }
        /// <summary>
        /// Runs cmd through bash -c and blocks until exit, escaping each double quote as \" so the
        /// whole command stays a single -c argument. For example, echo "a b" is passed as -c "echo
        /// \"a b\"".
        /// </summary>
        public static void Exec(string cmd)
        {
            var escapedArgs = cmd.Replace("\"", "\\\"");

            var process = new Process()
            {
                StartInfo = new ProcessStartInfo
                {
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    FileName = "/bin/bash",
                    Arguments = $"-c \"{escapedArgs}\""
                }
            };

            process.Start();

            process.WaitForExit();
        }

        /// <summary>
        /// Writes a script that sets UserKeyMapping to an empty list, clearing what MapKeys
        /// applied. It then follows the same chmod, Terminal launch, one-second pause, delete and
        /// terminate sequence as MapKeys. ShowFinalScreen calls it only when IsButtonsRemapped is
        /// set.
        /// </summary>
        private void RemoveKeyMapping()
        {
            string mapKeyScript = Folders.EBBApplicationSettings + "/mapkeyRemove.sh";
            using (StreamWriter outputFile = new StreamWriter(mapKeyScript, true))
            {
                #region MapKeyScriptContents
                outputFile.WriteLine("#!/bin/sh");
                outputFile.WriteLine("hidutil property --set '{\"UserKeyMapping\":[]}'");
                outputFile.WriteLine("clear");
                outputFile.WriteLine("history -c");
                outputFile.WriteLine("exit 0");
                #endregion
            }

            ExecWithPath("/bin/chmod", "+x ", mapKeyScript);

            // As in MapKeys, the script runs only in the new Terminal instance, and the file is
            // deleted after the pause below.
            Process.Start(new ProcessStartInfo("open", "-a '/System/Applications/Utilities/Terminal.app' -n --args \"" + mapKeyScript + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden
            });


            System.Threading.Thread.Sleep(1000);

            File.Delete(mapKeyScript);
            TerminateTerminal();
        }
        /// <summary>
        /// Reads the current screen saver delay through AppleScript into ScreenSaverTime and sets
        /// the delay to 0 when it was not already 0. When scripting fails, the result is null,
        /// reading StringValue throws, and the catch writes the message to the console, leaving
        /// ScreenSaverTime unchanged. Called from ViewDidLoad only for exam type 1.
        /// </summary>
        private void DisableScreenSaver()
        {
            try
            {
                var returnScript = new NSAppleScript("tell application \"System Events\" to get delay interval of screen saver preferences").ExecuteAndReturnError(out var errors);
                // For example, a delay of 300 stores 300, which EnableScreenSaver writes back at
                // the end.
                ScreenSaverTime = Convert.ToInt32(returnScript.StringValue);

                // A zero delay is left alone, and since ScreenSaverTime stays 0, nothing is
                // restored later either.
                if (ScreenSaverTime != 0)
                {
                    returnScript = new NSAppleScript("tell application \"System Events\" to tell screen saver preferences to set delay interval to 0").ExecuteAndReturnError(out errors);

                    // A non-null error dictionary means the set script failed. It is only reported
                    // on the console, and the stored delay is kept anyway.
                    if (errors != null)
                    {
                        Console.WriteLine("No Permission");
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Writes the saved delay back through AppleScript, but only when DisableScreenSaver
        /// recorded a non-zero value. Errors from the script are discarded, and exceptions go to
        /// the console.
        /// </summary>
        private void EnableScreenSaver()
        {
            if (ScreenSaverTime != 0)
            {
                try
                {
                    // For example, a saved value of 300 builds the script text ending in "set
                    // delay interval to 300".
                    new NSAppleScript("tell application \"System Events\" to tell screen saver preferences to set delay interval to " + ScreenSaverTime.ToString()).ExecuteAndReturnError(out _);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        /// <summary>
        /// Mutes audio output through AppleScript unless the exam allows Zoom, in which case it
        /// does nothing. Called at load and again from the timer handler whenever AudioMuteCounter
        /// passes 30, so a user who unmutes is muted again.
        /// </summary>
        private void DisableSound()
        {
            if (!SessionSettings.ExamSettings.AllowZoom)
            {
                try
                {
                    // Reads the current mute state as text, either "true" or "false". When
                    // scripting fails, the result is null and the catch below handles the
                    // exception.
                    var returnScript = new NSAppleScript("output muted of (get volume settings)").ExecuteAndReturnError(out var errors);

                    // Only an exact "false" leads to muting. When sound is already muted,
                    // DidEBBMuteSound keeps its value, so an earlier mute by this controller is
                    // still undone later.
                    if (returnScript.StringValue == "false")
                    {
                        DidEBBMuteSound = true;
                        new NSAppleScript("set volume with output muted").ExecuteAndReturnError(out _);
                    }


                    // Checks the error from the read script only; errors from the mute script are
                    // discarded.
                    if (errors != null)
                    {
                        Console.WriteLine("No Permission");
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        /// <summary>
        /// Unmutes output only when DisableSound muted it at some point. The flag is not reset, so
        /// calling this again from a retry of the final screen unmutes once more.
        /// </summary>
        private void EnableSound()
        {
            if (DidEBBMuteSound)
            {
                try
                {

                    new NSAppleScript("set volume without output muted").ExecuteAndReturnError(out _);

                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
        }
        #endregion

        #region Constructors & Startup

        /// <summary>
        /// Sets up in a required order. Screen saver and sound are handled first for locked exams.
        /// The spell checker, the editor and scroller lists and _examSettingService are created
        /// before ExamStartUp, because CreateTab and the settings save inside it use them. The
        /// layout is applied once the tabs exist.
        /// </summary>
        public override void ViewDidLoad()
        {
            // Exam type 1 is the locked mode throughout this class. Other types skip every system
            // setting change.
            if (SessionSettings.ExamSettings.ExamTypeId == 1)
            {
                DisableScreenSaver();
                DisableSound();
            }

            // Must exist before ExamStartUp, because CreateTab passes it to every editor it
            // builds.
            this.spellChecker = new EBBNSSpellCheck();
            
            // Subscribes ResizeObserver to the window resize notification, so the layout is
            // recomputed whenever the window changes size.
            NSWindowDidResizeNotificationObject = NSNotificationCenter.DefaultCenter.AddObserver(new NSString("NSWindowDidResizeNotification"), ResizeObserver);
            // Tab selection changes reach _DidTabChange through this delegate's DidTabChange
            // event, subscribed on the next line.
            ExamTabView.Delegate = new EBBNSTabViewDelegate();

            ((EBBNSTabViewDelegate)ExamTabView.Delegate).DidTabChange += _DidTabChange;

            // Replaced later by InsertSuggestions and ClearSpellCheck each time the suggestion
            // list changes.
            SpellSuggestion.Delegate = new Controls.EBBSpellCheckTableDelegate();
            _eBBNSTextEditors = new List<EBBNSTextEditor>();
            _examSettingService = new ExamSettingService();
            _scrollers = new List<EBBNSScroller>();


            // Hidden until BuildEssayQuestions finds an exam file. It stays hidden when there is
            // no document to split against.
            SplitViewOutlet.Hidden = true;
            ToolBar.WantsLayer = true;
            ExamTabView.WantsLayer = true;
            SplitViewBoxOutlet.WantsLayer = true;
            SplitViewBoxOutlet.Title = "";

            // Builds every tab, restores backups when recovering and starts the timer. It needs
            // the lists and services created above.
            ExamStartUp();
            autoSaveService = new AutoSaveService();
            ToolBar.FillColor = NSColor.LightGray;
            // Hidden when the school settings do not allow adding questions. AddTab checks the
            // same setting again.
            if (!SessionSettings.SchoolSettings.AddQuestion)
            {
                AddTabOutlet.Hidden = true;
            }
            NSApplication.SharedApplication.SetAutomaticCustomizeTouchBarMenuItemEnabled(true);
            NSApplication.SharedApplication.SetTouchBar(new NSTouchBar());
            // Starts the navigation buttons and question label at tab index 0, the first tab
            // shown.
            UpdateTabStatus(0);

            // The first layout pass, made once the tabs and the toolbar exist.
            ResizeView();
            base.ViewDidLoad();
        }
        /// <summary>
        /// Runs once the view is on screen, because the locking steps need View.Window. For locked
        /// exams it enters secured full screen, and on major versions above 10 it also changes
        /// system settings and remaps keys before a 3500 ms delay.
        /// </summary>
        public override void ViewDidAppear()
        {
            // Sharing type None keeps other processes, such as screen capture tools, from reading
            // this window's contents.
            View.Window.SharingType = NSWindowSharingType.None;
            if (SessionSettings.ExamSettings.ExamTypeId == 1)
            {
                DeviceService deviceService = new DeviceService();
                SecureExam();
                // ShowFinalScreen uses the same MajorVersion > 10 test when undoing these changes,
                // so changes and undo stay paired.
                if (deviceService.MajorVersion > 10)
                {
                    DisableDesktopSwipe();
                    SecureTouchPad();
                    MapKeys();
                    // Waits 3500 ms through DelayService after the scripts are launched, before
                    // the final layout pass.
                    DelayService.Delay(3500);
                }
            }

            ResizeView();
            base.ViewDidAppear();
        }


        /// <summary>
        /// Passes straight through to the base class; it adds no behavior.
        /// </summary>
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


        /// <summary>
        /// Called by TimerService with the formatted time as sender. All work is moved onto the
        /// main thread because it updates AppKit controls. It refreshes three clock labels, colors
        /// them near the deadline, autosaves every 15 minutes, and for locked exams re-mutes sound
        /// and answers the lockdown flag.
        /// </summary>
        public void _TimeDidChange(object time, EventArgs e)
        {
            InvokeOnMainThread(() =>
            {
                AudioMuteCounter++;
                TimerText.StringValue = time.ToString();
                ShortcutTimerOutlet.StringValue = time.ToString();
                MChoiceTimerOutlet.StringValue = time.ToString();
                
                // Deadline coloring applies only when MinutesFromCheckout is positive; zero or a
                // negative value disables it.
                if (SessionSettings.ExamSettings.MinutesFromCheckout > 0)
                {
                    // Turns orange 5 minutes before the limit. With MinutesFromCheckout = 180,
                    // this is true once more than 175 minutes have passed since
                    // timerService.StartTime.
                    if (SessionSettings.ExamSettings.MinutesFromCheckout < DateTime.Now.Subtract(timerService.StartTime).TotalMinutes+5)
                    {
                        TimerText.TextColor = NSColor.Orange;
                        ShortcutTimerOutlet.TextColor = NSColor.Orange;
                        MChoiceTimerOutlet.TextColor = NSColor.Orange;
                    }

                    // Turns red past the limit; with 180 minutes, after 180 have passed. It runs
                    // after the orange check, so red wins once both are true.
                    if (SessionSettings.ExamSettings.MinutesFromCheckout < DateTime.Now.Subtract(timerService.StartTime).TotalMinutes)
                    {
                        TimerText.TextColor = NSColor.Red;
                        ShortcutTimerOutlet.TextColor = NSColor.Red;
                        MChoiceTimerOutlet.TextColor = NSColor.Red;
                    }
                }



                // Autosaves once 15 minutes have passed since LastSave. If SaveExam did not
                // advance LastSave, this would run on every tick.
                if (DateTime.Now.Subtract(autoSaveService.LastSave).TotalMinutes >= 15)
                {
                    // CompileExam(false) builds the autosave copy from all editors, and the
                    // settings file is written alongside it.
                    CompileExamService compileExamService = new CompileExamService(_eBBNSTextEditors);
                    autoSaveService.SaveExam(compileExamService.CompileExam(false));
                    _examSettingService.SaveSettingsFile(SessionSettings.ExamSettings);
                }

                if (SessionSettings.ExamSettings.ExamTypeId == 1)
                {

                    // Re-mutes on the 31st tick after the last reset. DisableSound itself does
                    // nothing when Zoom is allowed.
                    if (AudioMuteCounter > 30)
                    {
                        DisableSound();
                        AudioMuteCounter = 0;
                    }


                    // LockDownScreen is raised outside this class. The handler re-enters secured
                    // full screen, records a cheat report with the current time, and clears the
                    // flag so each raise is handled once.
                    if (SessionSettings.LockDownScreen)
                    {

                        SecureExam();
                        CrashTimeService.SaveCheatReport(DateTime.Now);
                        SessionSettings.LockDownScreen = false;
                    }




                }

            });
        }

        /// <summary>
        /// Refreshes the multiple-choice summary labels from ManageMultipleChoiceService. It is
        /// wired to the count-only view's change event and is also called directly, with null
        /// arguments, when the multiple-choice tab opens.
        /// </summary>
        public void UpdateMultipleChoiceDisplay(object mc, EventArgs e)
        {
            // A null last answer leaves the previous label text in place.
            if (SessionSettings.LastMultipleChoicesAnswer != null)
            {
                MCLastAnswered.StringValue = SessionSettings.LastMultipleChoicesAnswer;
            }
            // BuildMultipleChoice always creates _manageMultipleChoiceService together with the
            // view whose events call this method.
            MCTotalAnswered.StringValue = _manageMultipleChoiceService.GetAnsweredQuestions;
            MCNotAnswered.StringValue = _manageMultipleChoiceService.GetUnansweredQuestions;
            MCMarked.StringValue = _manageMultipleChoiceService.GetMarkedForReviewQuestions;
        }

        /// <summary>
        /// Same refresh as UpdateMultipleChoiceDisplay, wired to the question-list view's change
        /// event.
        /// </summary>
        public void UpdateMultipleChoiceQuestionDisplay(object mc, EventArgs e)
        {
            if (SessionSettings.LastMultipleChoicesAnswer != null)
            {
                MCLastAnswered.StringValue = SessionSettings.LastMultipleChoicesAnswer;
            }
            MCTotalAnswered.StringValue = _manageMultipleChoiceService.GetAnsweredQuestions;
            MCNotAnswered.StringValue = _manageMultipleChoiceService.GetUnansweredQuestions;
            MCMarked.StringValue = _manageMultipleChoiceService.GetMarkedForReviewQuestions;
        }

        /// <summary>
        /// Handles a tab switch. If the multiple-choice tab was the one left, its answers are
        /// backed up first. The handler then sorts the new tab into one of three kinds (document,
        /// multiple choice or essay), sets the session flags, selected editor, info panel page,
        /// find and spell buttons to match, and lays the view out again.
        /// </summary>
        public void _DidTabChange(object tabViewItem, EventArgs e)
        {
            SplitViewBoxOutlet.Hidden = true;

            if (SessionSettings.IsMultipleChoiceSelected)
            {
                // Runs before the flags below change, so it tests the tab being left. The answers
                // are written as JSON to the "-mchoice.exm" backup file.
                SaveBackupService.SaveMultipleChoiceExamBackupFile(JsonConvert.SerializeObject(SessionSettings.MultipleChoicesAnswers), SessionSettings.ExamSettings.BackupFileName + "-mchoice.exm");
            }
            
            // Re-enables the split button whenever it is visible; the document branch below
            // disables it again.
            if (!SplitViewOutlet.Hidden)
            {
                SplitViewOutlet.Enabled = true;
            }

            // The delegate passes the newly selected tab item. Every tab in ExamTabView is built
            // as an EBBNSTabViewItem by this class.
            EBBNSTabViewItem currentTab = (EBBNSTabViewItem)tabViewItem;

            if (currentTab.IsExamView)
            {
                // The document is shown inside SplitViewBoxOutlet, not as the tab's own view, so
                // the box is revealed here and split mode is reset.
                SplitViewBoxOutlet.Hidden = false;
                IsSplitView = false;
                SessionSettings.IsExamViewSelected = true;
                SessionSettings.IsMultipleChoiceSelected = false;
                SessionSettings.SelectedEditor = null;
                ToolBar.Hidden = true;
                // Info panel pages used here: 0 for essays, 1 for the document, 2 for multiple
                // choice. BuildMultipleChoice removes page 2 when there is no multiple choice, so
                // this branch is only reached when that page exists.
                ExamInfoTabView.Select(ExamInfoTabView.Items[1]);
                FindButtonOutlet.Enabled = false;
                FindInputText.Enabled = false;
                // The document tab is always at index 0.
                UpdateTabStatus(0);
                SplitViewOutlet.Enabled = false;
                if (SessionSettings.ExamSettings.IsSpellCheck)
                {
                    DisableSpellButtons();
                    SpellStopOutlet.Enabled = false;
                }
            }
            else if (currentTab.IsMultipleChoice)
            {
                SessionSettings.IsMultipleChoiceSelected = true;
                SessionSettings.IsExamViewSelected = false;
                // Writes an open-tab entry to the multiple-choice key log.
                SaveBackupService.SaveMultipleChoiceKeyLog(ModifyTypes.OpenTab);

                SessionSettings.SelectedEditor = null;
                ToolBar.Hidden = true;
                UpdateMultipleChoiceDisplay(null, null);
                ExamInfoTabView.Select(ExamInfoTabView.Items[2]);
                FindButtonOutlet.Enabled = false;
                FindInputText.Enabled = false;
                // The multiple-choice tab is always the last one, so its index is Items.Length -
                // 1.
                UpdateTabStatus(ExamTabView.Items.Length - 1);
                DisableSpellButtons();
                SpellStopOutlet.Enabled = true;
                // SplitView turns split off when passed true and on when passed false. With a
                // question list, an active split is therefore turned off; with the count-only view
                // it stays on and is laid out again.
                if (IsSplitView)
                {
                    if (SessionSettings.ExamSettings.MultipleChoiceQuestions != null && SessionSettings.ExamSettings.MultipleChoiceQuestions.Count > 0)
                    {
                        SplitView(true);
                    }
                    else
                    {
                        SplitView(false);
                    }
                }
            }
            else
            {
                ToolBar.Hidden = true;
                SessionSettings.IsMultipleChoiceSelected = false;
                SessionSettings.IsExamViewSelected = false;
                // The essay tab's editor becomes the target of all toolbar, find and spell
                // actions. Its key log records the tab opening and the tab change.
                SessionSettings.SelectedEditor = currentTab.ActiveEBBNSTextEditor;

                SessionSettings.SelectedEditor.AddOpenTabToKeyLog();
                SessionSettings.SelectedEditor.AddTabChange();
                if (SessionSettings.ExamSettings.IsSpellCheck)
                {
                    EnableSpellButtons();
                    // The spell button shows whether this editor's spell check is running, so
                    // switching tabs does not carry another editor's state over.
                    if (SessionSettings.SelectedEditor.IsSpellCheckWorking)
                    {
                        SpellCheckOutlet.State = NSCellStateValue.On;
                    }
                    else
                    {
                        SpellCheckOutlet.State = NSCellStateValue.Off;
                    }
                }
                ExamInfoTabView.Select(ExamInfoTabView.Items[0]);
                FindButtonOutlet.Enabled = true;
                FindInputText.Enabled = true;
                // Converts the editor id to a tab index. For example, question 3 with a document
                // tab gives 3 - 1 + 1 = 3.
                UpdateTabStatus(currentTab.Id - 1 + preTab);
                ToolBar.Hidden = false;

                if (IsSplitView)
                {
                    // Passing false keeps split mode on and resizes, so an open document stays
                    // beside the essay.
                    SplitView(false);
                }

                // Loads this editor's formatting, undo, zoom and count state into the toolbar and
                // the info labels.
                UpdateExamQuestionInformation();
            }
            ResizeView();
        }

        /// <summary>
        /// Called for every window resize notification; it simply reruns the layout.
        /// </summary>
        public void ResizeObserver(NSNotification notify)
        {
            ResizeView();
        }

        /// <summary>
        /// Recomputes all frames from the current view size. Exit-screen controls are centered on
        /// the view's horizontal middle, and the toolbar runs along the top of the tab view. The
        /// rest depends on the selection: the multiple-choice view, or the editor scrollers and
        /// document box, each in split or full-width form.
        /// </summary>
        private void ResizeView()
        {
            // Recomputed on every call from the view's current frame.
            var view = View.Frame;

            ExitBoxOutlet.Frame = view;
            // Places the return button 10 points left of center. With a view width of 1000 and a
            // button width of 120, x = 500 - 130 = 370.
            ExamReturnOutlet.Frame = new CGRect(view.Width / 2 - (ExamReturnOutlet.Frame.Width + 10), ExamReturnOutlet.Frame.Y, ExamReturnOutlet.Frame.Width, ExamReturnOutlet.Frame.Height);

            // A band as wide as the view and 50 points high, with its bottom edge 100 points below
            // the vertical middle.
            ExitButtonBoxOutlet.Frame = new CGRect(0, view.Height / 2 - 100, view.Width, 50);
            // Places the complete button 10 points right of center, at x = 510 for a view width of
            // 1000, so the two buttons sit 20 points apart.
            ComleteExamOutlet.Frame = new CGRect(view.Width / 2 + 10, ExamReturnOutlet.Frame.Y, ComleteExamOutlet.Frame.Width, ComleteExamOutlet.Frame.Height);

            // With the retry button hidden, the exit button is centered alone. Otherwise exit sits
            // left of center and retry right of it, each 10 points from the middle.
            if (NetworkRetryOutlet.Hidden)
            {
                ExitExamOutlet.Frame = new CGRect(view.Width / 2 - (ExitExamOutlet.Frame.Width / 2), ExitExamOutlet.Frame.Y, ExitExamOutlet.Frame.Width, ExitExamOutlet.Frame.Height);
            }
            else
            {
                ExitExamOutlet.Frame = new CGRect(view.Width / 2 - (ExitExamOutlet.Frame.Width + 10), ExitExamOutlet.Frame.Y, ExitExamOutlet.Frame.Width, ExitExamOutlet.Frame.Height);
                NetworkRetryOutlet.Frame = new CGRect(view.Width / 2 + 10, ExitExamOutlet.Frame.Y, NetworkRetryOutlet.Frame.Width, NetworkRetryOutlet.Frame.Height);
            }

            ExitNoticeOutlet.Frame = new CGRect(view.Width / 2 - (ExitNoticeOutlet.Frame.Width / 2), ExitNoticeOutlet.Frame.Y, ExitNoticeOutlet.Frame.Width, ExitNoticeOutlet.Frame.Height);

            MultipleChoiceNoticeOutlet.Frame = new CGRect(view.Width / 2 - (MultipleChoiceNoticeOutlet.Frame.Width / 2), MultipleChoiceNoticeOutlet.Frame.Y, MultipleChoiceNoticeOutlet.Frame.Width, MultipleChoiceNoticeOutlet.Frame.Height);

            // The toolbar spans the tab view's width less 10 points on each side, at 40 points
            // below the tab view's height.
            ToolBar.Frame = new CGRect(ExamTabView.Frame.X+10, ExamTabView.Frame.Height - 40, ExamTabView.Frame.Width-20, ToolBar.Frame.Height);
            
            // The multiple-choice layout depends on which of the two views exists, checked through
            // the question list just as BuildMultipleChoice did.
            if (SessionSettings.IsMultipleChoiceSelected)
            {
                if (IsSplitView)
                {
                    if (SessionSettings.ExamSettings.MultipleChoiceQuestions != null && SessionSettings.ExamSettings.MultipleChoiceQuestions.Count > 0)
                    {
                        // The question-list view takes the whole content area, even in split mode.
                        mcQuestionView.ResizeMultipleChoice((RectangleF)ExamTabView.ContentRect);
                    }
                    else
                    {
                        // In split mode with the count-only view, the document box takes the left
                        // half of the tab view and the multiple-choice view the right half,
                        // starting just past the box's width.
                        SplitViewBoxOutlet.Frame = new CGRect(ExamTabView.Frame.X + 5, ExamTabView.Frame.Y, ExamTabView.Frame.Width / 2 - 5, ToolBar.Frame.Bottom - 15);
                        mcView.ResizeMultipleChoice((RectangleF)new CGRect(SplitViewBoxOutlet.Frame.Width + 5, 65, SplitViewBoxOutlet.Frame.Width, ToolBar.Frame.Bottom - (ExamTabView.Frame.Y + ToolBar.Frame.Height)), true);
                    }
                }
                else
                {
                    if (SessionSettings.ExamSettings.MultipleChoiceQuestions != null && SessionSettings.ExamSettings.MultipleChoiceQuestions.Count > 0)
                    {
                        mcQuestionView.ResizeMultipleChoice((RectangleF)ExamTabView.ContentRect);
                    }
                    else
                    {
                        mcView.ResizeMultipleChoice((RectangleF)ExamTabView.ContentRect);
                    }
                }
                
            }
            else
            {
                // The essay layout runs for the document tab too, since only the multiple-choice
                // branch is excluded.
                foreach (EBBNSScroller scroller in _scrollers)
                {
                    // A scroller whose Top is under 35 is moved down to y 65 and made 30 points
                    // shorter, unless finishing or split. For example, a height of 500 becomes
                    // 470.
                    if (scroller.Frame.Top < 35 && !finishExamButton && !IsSplitView)
                    {
                        scroller.Frame = new CGRect(15, 65, ExamTabView.Frame.Width - 30, scroller.Frame.Height - 30);
                    }
                    else if (IsSplitView)
                    {
                        // In split mode each scroller sits in the right half, and its height is
                        // measured down from the toolbar's bottom.
                        scroller.Frame = new CGRect(SplitViewBoxOutlet.Frame.Width + 5, 65, SplitViewBoxOutlet.Frame.Width, ToolBar.Frame.Bottom - (ExamTabView.Frame.Y + ToolBar.Frame.Height));

                        if (examView != null)
                        {
                            // The document box is placed in the left half to match the scrollers.
                            SplitViewBoxOutlet.Frame = new CGRect(ExamTabView.Frame.X + 5, ExamTabView.Frame.Y, ExamTabView.Frame.Width / 2 - 5, ToolBar.Frame.Bottom - (ExamTabView.Frame.Y + ToolBar.Frame.Height));
                            examView.Frame = new CGRect(0, 0, SplitViewBoxOutlet.Frame.Width, SplitViewBoxOutlet.Frame.Height);
                        }
                    }
                    else
                    {
                        // Without split, each scroller uses the full width less 15-point margins
                        // and keeps its height.
                        scroller.Frame = new CGRect(15, 65, ExamTabView.Frame.Width - 30, scroller.Frame.Height);
                        if (examView != null)
                        {
                            // The document box takes the full tab view width, for when the
                            // document tab itself is shown.
                            SplitViewBoxOutlet.Frame = new CGRect(ExamTabView.Frame.X, ExamTabView.Frame.Y, ExamTabView.Frame.Width, ToolBar.Frame.Bottom - 15);
                            examView.Frame = new CGRect(0, 0, SplitViewBoxOutlet.Frame.Width, SplitViewBoxOutlet.Frame.Height);                           
                        }
                    }
                   
                    
                    
                }

                // The document content is resized to the box in both cases where it is visible.
                if (SessionSettings.IsExamViewSelected || IsSplitView)
                {
                    examView.ResizeExamView((RectangleF)SplitViewBoxOutlet.Frame);
                }
            }

            // Cleared so only the ResizeView call made inside FinishExam sees the flag.
            finishExamButton = false;
        }
        /// <summary>
        /// Flips split mode when passed the current IsSplitView value: true turns split off and
        /// hides the box, false turns it on and shows it. It does nothing while the document tab is
        /// selected.
        /// </summary>
        private void SplitView(bool isSplitView)
        {
            if (!SessionSettings.IsExamViewSelected)
            {
                if (isSplitView)
                {
                    IsSplitView = false;
                    SplitViewBoxOutlet.Hidden = true;
                    ResizeView();
                }
                else
                {
                    IsSplitView = true;
                    SplitViewBoxOutlet.Hidden = false;
                    ResizeView();
                }
            }
        }
        /// <summary>
        /// Starts the exam. On recovery it restores multiple-choice answers and logs a crash
        /// report; otherwise it creates new backup paths and a start time. It then builds the tabs,
        /// reloads essay backups on recovery, starts the timer from the saved start time, and
        /// focuses the first editor. The order matters: answers are loaded before
        /// BuildMultipleChoice, and editors exist before the selected-editor assignment.
        /// </summary>
        private void ExamStartUp()
        {

           // For recovery of multiple choice
           if (SessionSettings.IsRecovery)
            {
                    if (SessionSettings.ExamSettings.MultipleChoiceCount > 0)
                    {
                        // Must run before BuildMultipleChoice, which passes _answers to the view
                        // it creates.
                        _answers = MultipleChoiceService.RecoverMultipleChoice();
                    }
            }

            if (SessionSettings.IsRecovery)
            {
                // Recovery keeps the earlier BackupFileName and StartTime, so the reloaded files
                // and the elapsed time carry on from the interrupted session.
                CrashTimeService.SaveCrashReport(SessionSettings.ExamSettings.LastBackup);
            }
            else
            {
                // A fresh session gets a new folder and backup prefix, and the clock starts now.
                SetBackupFiles();
                SessionSettings.ExamSettings.StartTime = DateTime.Now;

            }

            // Writes the force click key into this app's defaults here as well as in
            // SecureTouchPad, for every exam type.
            NSUserDefaults.StandardUserDefaults.SetInt(0, "com.apple.trackpad.forceClick");

            // Essay tabs are inserted before the multiple-choice tab is appended, which keeps
            // multiple choice last.
            BuildEssayQuestions();
            BuildMultipleChoice();
            // Requires EssayCount of at least 1; with no essays, index 0 throws.
            SessionSettings.SelectedEditor = _eBBNSTextEditors[0];

            // Runs after BuildMultipleChoice, because the spell-page index it removes depends on
            // whether the multiple-choice page was already removed.
            SetupToolBar();

            if (SessionSettings.IsRecovery)
            {
                // Needs the editors built above and the BackupFileName kept from the recovered
                // settings.
                LoadEssayQuestions();
            }

            // With a single essay and no multiple choice there is nowhere to navigate, so both
            // arrows are hidden.
            if (SessionSettings.ExamSettings.MultipleChoiceCount == 0 && SessionSettings.ExamSettings.EssayCount == 1)
            {
                PreviousQuestionOutlet.Hidden = true;
                NextQuestionOutlet.Hidden = true;
            }

            // For example, a section name "question" gives a label like "Question 1", if
            // FirstCharToUpper capitalizes the first letter as its name says.
            CurrentQuestionLabel.StringValue = TextManipulate.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " " + 1.ToString();

           

            // Built from ExamSettings.StartTime, so after recovery the deadline colors in
            // _TimeDidChange measure from the original start.
            timerService = new TimerService(SessionSettings.ExamSettings.StartTime);
            timerService.TimeDidChange += _TimeDidChange;

            // Saved before the timer starts, so the settings file holds the start time and backup
            // paths.
            _examSettingService.SaveSettingsFile(SessionSettings.ExamSettings);
            
            timerService.EnableTimer();

            ShortcutMenuOutlet.StringValue = AddTextToShortCutMenu();

            if (SessionSettings.ExamSettings.ExamTypeId == 1)
            {
                // ExamStart and the current screen count are recorded only for locked exams.
                SessionSettings.ExamStart = true;
                SessionSettings.ScreenCount = NSScreen.Screens.Length;
            }

            // Gives keyboard focus to the first editor so typing can start at once.
            SessionSettings.SelectedEditor.BecomeFirstResponder();
        }

        /// <summary>
        /// Shows the spell button only when spell check is on. When it is off, the spell page is
        /// removed from the info panel: index 4 with multiple choice, 3 without, because the
        /// multiple-choice page at 2 has already been removed. Copy is shown only when copy and
        /// paste are allowed.
        /// </summary>
        private void SetupToolBar()
        {
            SpellCheckOutlet.Hidden = !SessionSettings.ExamSettings.IsSpellCheck;
            if (!SessionSettings.ExamSettings.IsSpellCheck)
            {
                SpellCheckOutlet.Hidden = true;
                // Page layout before any removal: multiple choice at 2 and spell at 4. Removing
                // page 2 moves spell down to 3.
                int labelIndex = 3;
                if (SessionSettings.ExamSettings.MultipleChoiceCount > 0)
                {
                    labelIndex = 4;
                }
                ExamInfoTabView.Remove(ExamInfoTabView.Items[labelIndex]);
            }
            CopyOutlet.Hidden = !SessionSettings.ExamSettings.AllowCopyPaste;

            ToolBar.WantsLayer = true;
        }
        /// <summary>
        /// Picks a random eight-digit folder name not yet used under the exams folder, creates it,
        /// and sets BackupFileName as the prefix for every backup file. For example, folder
        /// 48213377 at 03:15:30 gives ".../48213377/0315-031530-A12--Contracts".
        /// </summary>
        private void SetBackupFiles()
        {
            #region Back up folder


            Random generator = new Random();
            string folder;
            do
            {
                // Next's upper bound is exclusive, so names range from 10000000 to 99999998. The
                // loop retries until the folder does not exist.
                folder = generator.Next(10000000, 99999999).ToString();
            }
            while (Directory.Exists(Folders.EBBApplicationSettingsExams + "/" + folder));

            SessionSettings.ExamSettings.ExamFolder = folder;
            Directory.CreateDirectory(Folders.EBBApplicationSettingsExams + "/" + SessionSettings.ExamSettings.ExamFolder);
            // The hh format is a 12-hour clock. Anonymous number and title are trimmed before they
            // are joined.
            SessionSettings.ExamSettings.BackupFileName = Folders.EBBApplicationSettingsExams + "/" + SessionSettings.ExamSettings.ExamFolder + "/" + string.Format("{0:MMdd-hhmmss}", DateTime.Now) + "-" + SessionSettings.ExamSettings.AnonymousNumber.Trim() + "--" + SessionSettings.ExamSettings.Title.Trim();
            #endregion
        }

        /// <summary>
        /// Adds the document tab first when an exam file is set; that call sets preTab to 1, which
        /// pushes essay tabs to index 1 onward. It then creates one essay tab per EssayCount, with
        /// ids starting at 1.
        /// </summary>
        private void BuildEssayQuestions()
        {
            SplitViewOutlet.Hidden = true;
            if (!string.IsNullOrEmpty(SessionSettings.ExamSettings.ExamFile))
            {
                // The split button is shown only when there is a document to split against.
                BuildFilExamBox();
                SplitViewOutlet.Hidden = false;
            }
            
            for (int i = 0; i < SessionSettings.ExamSettings.EssayCount; i++)
            {
                CreateTab(i + 1);
            }
        }

        /// <summary>
        /// Appends the multiple-choice tab last. It uses the question-list view when the settings
        /// carry questions, otherwise the count-only view, and each one gets the service and the
        /// change handler. Without multiple choice it removes info page 2.
        /// </summary>
        private void BuildMultipleChoice()
        {

            if (SessionSettings.ExamSettings.MultipleChoiceCount > 0)
            {
                if (SessionSettings.ExamSettings.MultipleChoiceQuestions != null && SessionSettings.ExamSettings.MultipleChoiceQuestions.Count > 0)
                {
                    // The second constructor argument marks the tab as multiple choice, which
                    // _DidTabChange reads through IsMultipleChoice.
                    EBBNSTabViewItem mcTab = new EBBNSTabViewItem(null, true);

                    mcQuestionView = new MultipleChoiceQuestionView((RectangleF)ExamTabView.ContentRect, SessionSettings.ExamSettings.MultipleChoiceQuestions, _answers);

                    mcTab.Label = "MultiChoice";

                    mcTab.View = mcQuestionView;
                    ExamTabView.Add(mcTab);
                    _manageMultipleChoiceService = new ManageMultipleChoiceService();
                    mcQuestionView.MultipleChoiceQuestionChange += UpdateMultipleChoiceQuestionDisplay;
                }
                else
                {
                    EBBNSTabViewItem mcTab = new EBBNSTabViewItem(null, true);

                    mcView = new MultipleChoiceView((RectangleF)ExamTabView.ContentRect, SessionSettings.ExamSettings.MultipleChoiceCount, _answers);

                    mcTab.Label = "MultiChoice";

                    mcTab.View = mcView;
                    ExamTabView.Add(mcTab);
                    _manageMultipleChoiceService = new ManageMultipleChoiceService();
                    mcView.MultipleChoiceChange += UpdateMultipleChoiceDisplay;
                }
            }
            else
            {
                // Removing page 2 shifts later pages down by one, which SetupToolBar and
                // SpellCheckAction account for.
                ExamInfoTabView.Remove(ExamInfoTabView.Items[2]);
            }
        }
        /// <summary>
        /// Loads each editor from its "-question-N.exm" backup, where N is the question number.
        /// EncryptBackups is passed to the editor so it can read encrypted backups. The text color
        /// is then reset over the whole loaded string.
        /// </summary>
        private void LoadEssayQuestions()
        {
            for (int i = 0; i < SessionSettings.ExamSettings.EssayCount; i++)
            {
                _eBBNSTextEditors[i].LoadExamTextFile(SessionSettings.ExamSettings.BackupFileName + "-question-" + (i + 1).ToString() + ".exm", SessionSettings.SchoolSettings.EncryptBackups);
                // Applies ControlText color to the full range, from 0 to the text length.
                _eBBNSTextEditors[i].SetTextColor(NSColor.ControlText, new NSRange(0, _eBBNSTextEditors[i].String.Length));
            }
        }


        /// <summary>
        /// Creates the document tab at index 0 and sets preTab to 1. The tab's own view is an empty
        /// view; the document control is placed in SplitViewBoxOutlet instead, so the same document
        /// can be shown beside an essay tab.
        /// </summary>
        private void BuildFilExamBox()
        {
            preTab = 1;

            EBBNSTabViewItem examTab = new EBBNSTabViewItem(null, false, true);

            // The exam file path, pass code and user id are handed to the display control.
            examView = new EBBExamDisplayControl(Path.Combine(Folders.EBBApplicationSettings, SessionSettings.ExamSettings.ExamFile), SessionSettings.ExamSettings.PassCode, SessionSettings.ExamSettings.UserId);
            examView.WantsLayer = true;
            examTab.Label = "Exam";
            examTab.View = new NSView();
            SplitViewBoxOutlet.AddSubview(examView);

            ExamTabView.Add(examTab);
        }
        /// <summary>
        /// Enters full screen on the main screen with options that hide the dock and menu bar and
        /// block process switching, hiding, force quit and session termination. It raises the
        /// window to screen-saver level and ends listed processes. Called from ViewDidAppear, from
        /// the lockdown flag in the timer handler, and by LockExam.
        /// </summary>
        private void SecureExam()
        {

            NSApplicationPresentationOptions options = NSApplicationPresentationOptions.HideDock |
            NSApplicationPresentationOptions.HideMenuBar |
            NSApplicationPresentationOptions.DisableProcessSwitching |
            NSApplicationPresentationOptions.DisableHideApplication |
            NSApplicationPresentationOptions.DisableForceQuit |
            NSApplicationPresentationOptions.DisableMenuBarTransparency |
            NSApplicationPresentationOptions.DisableAppleMenu |
            NSApplicationPresentationOptions.DisableSessionTermination |
            NSApplicationPresentationOptions.FullScreen |
            NSApplicationPresentationOptions.AutoHideToolbar;

            // The options are passed in a dictionary under the full-screen presentation options
            // key.
            View.EnterFullscreenModeWithOptions(NSScreen.MainScreen, new NSDictionary(NSView.NSFullScreenModeApplicationPresentationOptions, options)); 

            // Screen-saver level places the window above normal and floating windows.
            View.Window.Level = NSWindowLevel.ScreenSaver;
            TerminateProcesses();
        }
        /// <summary>
        /// Ends processes named Terminal through ProcessManagerService, closing the Terminal
        /// instances opened for the key mapping scripts.
        /// </summary>
        private void TerminateTerminal()
        {
            List<string> processes = new List<string>();

            processes.Add("Terminal");
            ProcessManagerService.TerminateUnsecureProcesses(processes);
        }
        /// <summary>
        /// Builds a list of application process names and passes it to ProcessManagerService. One
        /// entry is added only when the exam does not allow Zoom.
        /// </summary>
        private void TerminateProcesses()
        {
            List<string> processes = new List<string>();

            processes.Add("Google Chrome");
            processes.Add("remoting_me2me_host");
            if (!SessionSettings.ExamSettings.AllowZoom)
            {
                processes.Add("zoom.us");
            }
            processes.Add("NetAuthAgent");
            processes.Add("logmein");
            processes.Add("teamviewer");
            processes.Add("Zoho");
            processes.Add("teams");
            ProcessManagerService.TerminateUnsecureProcesses(processes);

        }

        /// <summary>
        /// Leaves full screen with default presentation options. The window level set by SecureExam
        /// is not changed here.
        /// </summary>
        private void UnsecureExam()
        {
            NSApplicationPresentationOptions options = NSApplicationPresentationOptions.Default;

            View.ExitFullscreenModeWithOptions(new NSDictionary(NSView.NSFullScreenModeApplicationPresentationOptions, options));
        }


        /// <summary>
        /// Creates the editor for question id and wraps it in a scroll view that becomes the tab's
        /// view. The tab is inserted at id - 1 + preTab and the editor's events are connected. For
        /// example, id 2 with a document tab goes to index 2, before any multiple-choice tab.
        /// </summary>
        void CreateTab(int id)
        {

            EBBNSTextEditor newTextView = new EBBNSTextEditor(id, spellChecker);
            newTextView.SetTextColor(NSColor.ControlText, new NSRange(0, 0));
            // Added in id order, which keeps _eBBNSTextEditors[i] matched to question i + 1.
            _eBBNSTextEditors.Add(newTextView);



            // Continuous spell checking starts off; checking runs only through the spell panel.
            newTextView.ContinuousSpellCheckingEnabled = false;

            EBBNSTabViewItem tabViewItem = new EBBNSTabViewItem(newTextView, false);
            tabViewItem.View.Frame = new CGRect(0, 0, tabViewItem.View.Frame.Width, tabViewItem.View.Frame.Height);

            // With more than 10 essays, labels use FirstCharOnlyToUpper joined by a hyphen. AddTab
            // relabels the earlier tabs when the count reaches 11.
            if (SessionSettings.ExamSettings.EssayCount > 10)
            {
                tabViewItem.Label = TextManipulate.FirstCharOnlyToUpper(SessionSettings.SchoolSettings.QuestionSection) + "-" + id.ToString();
            }
            else
            {
                tabViewItem.Label = TextManipulate.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " " + id.ToString();
            }
            tabViewItem.View.AutoresizesSubviews = false;



            // Sized to the tab content area; ResizeView later moves and resizes it.
            var scroller = new EBBNSScroller(new CGRect(0, 0, ExamTabView.ContentRect.Width, ExamTabView.ContentRect.Height));

            _scrollers.Add(scroller);
            scroller.BorderType = NSBorderType.NoBorder;
            scroller.HasVerticalScroller = true;
            scroller.HasHorizontalScroller = true;
            scroller.WantsLayer = true;
            tabViewItem.View.WantsLayer = true;
            // These background colors show only where the editor and scroll view leave space
            // uncovered.
            tabViewItem.View.Layer.BackgroundColor = NSColor.SystemPink.CGColor;
            scroller.Layer.BackgroundColor = NSColor.Yellow.CGColor;
            scroller.AutomaticallyAdjustsContentInsets = false;

            newTextView.AutoresizingMask = 0;
            // The editor has a fixed width of 762.45 and starts with zero height. It grows only
            // vertically, and MinSize below keeps it at least as tall as the scroll view's content
            // area.
            newTextView.Frame = new CoreGraphics.CGRect(0, 0, 762.45, 0);
            newTextView.MinSize = new CoreGraphics.CGSize(0.0f, scroller.ContentSize.Height);
            newTextView.VerticallyResizable = true;
            newTextView.HorizontallyResizable = false;

            tabViewItem.View.AutoresizesSubviews = false;

            scroller.DocumentView = newTextView;
            tabViewItem.View = scroller;

            newTextView.ScrollPoint(new CGPoint(scroller.ContentSize.Width, scroller.ContentSize.Height));

            // The insert position comes from the id, so tabs added later through AddTab land
            // before the multiple-choice tab.
            ExamTabView.Insert(tabViewItem, id - 1 + preTab);
            newTextView.SelectionChanged += _SelectionChanged;
            newTextView.WordFound += EBBNSTextEditor_WordFound;
            newTextView.ShortcutKeyClick += EBBNSTextEditor_ShortcutKeyClick;
            newTextView.FoundMisspelledWord += EBBNSTextEditor_FoundMisspelledWord;
            newTextView.SpellCheckEndDocument += EBBNSTextEditor_SpellCheckEndDocument;
            newTextView.ClearSpellCheck += EBBNSTextEditor_ClearSpellCheck;
        }

        /// <summary>
        /// The sender carries a key code. 124 and 123 move to the next and previous question,
        /// matching the ⌘+→ and ⌘+← lines in the shortcut menu. Any other key selects the Find page
        /// when it is not selected; when it already is, key 5 runs a find. Exceptions are logged.
        /// </summary>
        private void EBBNSTextEditor_ShortcutKeyClick(object sender, EventArgs e)
        {
            try
            {
                int keyPressed = Convert.ToInt32(sender); 
                if (keyPressed == 124)
                {
                    NextQuestion();
                }
                else if (keyPressed == 123)
                {
                    PreviousQuestion();
                }
                else
                {
                    int tabIndex = GetFindTabIndex();
                    // GetFindTabIndex returns -1 when no page is labeled Find. The test index > 0
                    // rules that out, and it would also skip a Find page at index 0.
                    if (tabIndex > 0)
                    {
                        if (ExamInfoTabView.Items[tabIndex] != ExamInfoTabView.Selected)
                        {
                            ExamInfoTabView.Select(ExamInfoTabView.Items[tabIndex]);
                        }
                        else
                        {
                            if (keyPressed == 5)
                            {
                                FindButtonAction(null);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogService.WriteErrorLog("Exam Controller", "Shortcut key", ex.Message);
            }
        }

        /// <summary>
        /// The sender carries the misspelled word and its suggestions. This fills the panel, shows
        /// instructions and enables the spell buttons.
        /// </summary>
        private void EBBNSTextEditor_FoundMisspelledWord(object sender, EventArgs e)
        {
            SpellCheckWords spellCheckWords = (SpellCheckWords)sender;
            SpellMisspelledWord.StringValue = spellCheckWords.MisspelledWord;
            InsertSuggestions(spellCheckWords.Suggestions);
            UpdateSpellStatus("Found misspelled word.  Click on suggested word or type the correction in the Replacement Word field, then click 'Change' to update the word.");
            EnableSpellButtons();
        }

        /// <summary>
        /// Checking reached the end. Every spell button is disabled except Start, so the user can
        /// run the check again from the top.
        /// </summary>
        private void EBBNSTextEditor_SpellCheckEndDocument(object sender, EventArgs e)
        {
            UpdateSpellStatus("Reached end of document.  Click 'Start' to resume from start of the document.");
            DisableSpellButtons();
            SpellStopOutlet.Enabled = false;
            SpellStartOutlet.Enabled = true;
        }

        private void EBBNSTextEditor_ClearSpellCheck(object sender, EventArgs e)
        {
            StopSpellChecker();
        }

        /// <summary>
        /// Reports a find result. A null sender means the end of the document was reached: "start
        /// at top" is checked and skipSettingStartAtTop is set so FindButtonAction keeps it
        /// checked. Otherwise the sender is an NSRange, where length 0 means not found and any
        /// other length reports the match location.
        /// </summary>
        private void EBBNSTextEditor_WordFound(object sender, EventArgs e)
        {
            if (sender == null)
            {
                FindStatusResultsOutlet.StringValue = "End of document" + System.Environment.NewLine + "Click find to restart" + System.Environment.NewLine + "at top of document.";
                skipSettingStartAtTop = true;
                FindStartAtTopOutlet.State = NSCellStateValue.On;
            }
            else
            {
                NSRange result = (NSRange)sender;

                if (result.Length == 0)
                {
                    FindStatusResultsOutlet.StringValue = "Not Found";
                }
                else
                {
                    FindStatusResultsOutlet.StringValue = "'" + FindInputText.StringValue + "' found at " + result.Location;
                }
            }
        }

        /// <summary>
        /// Copies the selected editor's state into the toolbar: bold, italic and underline toggles,
        /// undo, redo and zoom enablement, counts, alignment and, when enabled, the spell button.
        /// Called on tab change, selection change and zoom.
        /// </summary>
        private void UpdateExamQuestionInformation()
        {

            if (SessionSettings.SelectedEditor.IsBoldButton)
            {
                BoldOutlet.State = NSCellStateValue.On;
            }
            else
            {
                BoldOutlet.State = NSCellStateValue.Off;
            }

            if (SessionSettings.SelectedEditor.IsItalicsButton)
            {
                ItalicsOutlet.State = NSCellStateValue.On;
            }
            else
            {
                ItalicsOutlet.State = NSCellStateValue.Off;
            }

            if (SessionSettings.SelectedEditor.IsUnderlineButton)
            {
                UnderlineOutlet.State = NSCellStateValue.On;
            }
            else
            {
                UnderlineOutlet.State = NSCellStateValue.Off;
            }

            if (SessionSettings.SelectedEditor.IsUndoAvailable)
            {
                UndoOutlet.Enabled = true;
            }
            else
            {
                UndoOutlet.Enabled = false;
            }

            if (SessionSettings.SelectedEditor.IsRedoAvailable)
            {
                RedoOutlet.Enabled = true;
            }
            else
            {
                RedoOutlet.Enabled = false;
            }

            if (SessionSettings.SelectedEditor.IsZoomIn)
            {
                ZoomInOutlet.Enabled = true;
            }
            else
            {
                ZoomInOutlet.Enabled = false;
            }

            if (SessionSettings.SelectedEditor.IsZoomOut)
            {
                ZoomOutOutlet.Enabled = true;
            }
            else
            {
                ZoomOutOutlet.Enabled = false;
            }


            // For example, "3 of 10" for the current line and the line count.
            LineCountText.StringValue = SessionSettings.SelectedEditor.CurrentLine + " of " + SessionSettings.SelectedEditor.LineCount;
            WordCountText.StringValue = SessionSettings.SelectedEditor.WordCount.ToString();
            SelectWordCountText.StringValue = SessionSettings.SelectedEditor.SelectWordCount.ToString();
            CharacterCountText.StringValue = SessionSettings.SelectedEditor.CharacterCount.ToString();
            CursorLocationText.StringValue = SessionSettings.SelectedEditor.CurrentCursorColumn.ToString();
            PageCountText.StringValue = SessionSettings.SelectedEditor.CurrentPage + " of " + SessionSettings.SelectedEditor.PageCount;

            // Exactly one alignment button is turned on; an unknown code shows as left.
            switch (SessionSettings.SelectedEditor.CurrentAlignment)
            {
                case LeftAlignment:
                    CenterAlignOutlet.State = NSCellStateValue.Off;
                    LeftAlignOutlet.State = NSCellStateValue.On;
                    RightAlignOutlet.State = NSCellStateValue.Off;
                    break;
                case RightAlignment:
                    CenterAlignOutlet.State = NSCellStateValue.Off;
                    LeftAlignOutlet.State = NSCellStateValue.Off;
                    RightAlignOutlet.State = NSCellStateValue.On;
                    break;
                case CenterAlignment:
                    CenterAlignOutlet.State = NSCellStateValue.On;
                    LeftAlignOutlet.State = NSCellStateValue.Off;
                    RightAlignOutlet.State = NSCellStateValue.Off;
                    break;
                default:
                    CenterAlignOutlet.State = NSCellStateValue.Off;
                    LeftAlignOutlet.State = NSCellStateValue.On;
                    RightAlignOutlet.State = NSCellStateValue.Off;
                    break;
            }

            // The spell button follows the editor's continuous spell checking setting only when
            // spell check is enabled for the exam.
            if (SessionSettings.ExamSettings.IsSpellCheck)
            {

                if (SessionSettings.SelectedEditor.ContinuousSpellCheckingEnabled)
                {
                    SpellCheckOutlet.State = NSCellStateValue.On;
                }
                else
                {
                    SpellCheckOutlet.State = NSCellStateValue.Off;
                }

            }

        }
        /// <summary>
        /// Wired to each editor's SelectionChanged event. The zoom actions also call it with null
        /// arguments to refresh the toolbar.
        /// </summary>
        public void _SelectionChanged(object notification, EventArgs e)
        {
            UpdateExamQuestionInformation();
        }

        /// <summary>
        /// Sets up a new data source and delegate for the suggestion table between BeginUpdates and
        /// EndUpdates. It does nothing when spell check is off.
        /// </summary>
        private void InsertSuggestions(List<string> suggestions)
        {
            if (SessionSettings.ExamSettings.IsSpellCheck)
            {
                SpellSuggestion.BeginUpdates();

                // A fresh source is created each time, and SpellSuggestions reads the clicked word
                // from it.
                spellCheckDataSource = new SpellCheckDataSource();
                spellCheckDataSource.SuggestedWords = suggestions;
                SpellSuggestion.Source = spellCheckDataSource;
                SpellSuggestion.Delegate = new EBBSpellCheckTableDelegate(spellCheckDataSource);
                SpellSuggestion.EndUpdates();
            }
        }

        /// <summary>
        /// Empties the misspelled and replacement fields and detaches the table's data source; the
        /// delegate is given a null source.
        /// </summary>
        private void ClearSpellCheck()
        {
            SpellMisspelledWord.StringValue = "";
            SpellChangeWord.StringValue = "";
            SpellSuggestion.Delegate = new EBBSpellCheckTableDelegate(null);
            SpellSuggestion.Source = null;
        }

        /// <summary>
        /// SpellChangeOutlet is set twice; the other buttons are set once.
        /// </summary>
        private void EnableSpellButtons()
        {
            SpellChangeOutlet.Enabled = true;
            SpellChangeOutlet.Enabled = true;
            SpellIgnoreAllOutlet.Enabled = true;
            SpellIgnoreOutlet.Enabled = true;
            SpellStartOutlet.Enabled = true;
            SpellStopOutlet.Enabled = true;
        }

        /// <summary>
        /// Every spell button is disabled except Stop, which this method enables. Callers that need
        /// Stop off set it afterwards, as SpellCheckEndDocument and StopSpellChecker do.
        /// </summary>
        private void DisableSpellButtons()
        {
            SpellChangeOutlet.Enabled = false;
            SpellChangeOutlet.Enabled = false;
            SpellIgnoreAllOutlet.Enabled = false;
            SpellIgnoreOutlet.Enabled = false;
            SpellStartOutlet.Enabled = false;
            SpellStopOutlet.Enabled = true;
        }

        /// <summary>
        /// Posts the label update to the main queue asynchronously. It is safe to call from any
        /// thread, and the text changes after the current main-thread work finishes.
        /// </summary>
        private void UpdateSpellStatus(string status)
        {

            DispatchQueue.MainQueue.DispatchAsync(delegate
            {
                SpellStatus.StringValue = status;
            });
        }

        /// <summary>
        /// Resets the panel to its idle state, with only Start enabled and the fields cleared. It
        /// does nothing while the multiple-choice tab is selected.
        /// </summary>
        private void StopSpellChecker()
        {
            if (!SessionSettings.IsMultipleChoiceSelected)
            {
                UpdateSpellStatus("Click 'Start' to spell check");
                DisableSpellButtons();
                SpellStartOutlet.Enabled = true;
                SpellStopOutlet.Enabled = false;
                ClearSpellCheck();
            }
        }

        /// <summary>
        /// Switches to the exit screen, showing the return and complete buttons with a warning
        /// text. It sets finishExamButton before ResizeView so scrollers are not moved. It also
        /// shows the multiple-choice notice when any answer is null or blank. The timer keeps
        /// running until CompleteExamAction pauses it.
        /// </summary>
        private void FinishExam()
        {
            finishExamButton = true;

            PreviousQuestionOutlet.Hidden = true;
            NextQuestionOutlet.Hidden = true;
            CurrentQuestionLabel.Hidden = true;

            ResizeView();

            ToolBar.Hidden = true;
            ExitBoxOutlet.Hidden = false;
            ExamInfoTabView.Hidden = true;
            ExamTabView.Hidden = true;
            ExamReturnOutlet.Hidden = false;
            ComleteExamOutlet.Hidden = false;
            ExitNoticeOutlet.Hidden = false;
            MultipleChoiceNoticeOutlet.Hidden = true;
            
            // Requires MultipleChoicesAnswers to be non-null whenever MultipleChoiceCount is
            // positive.
            if (SessionSettings.ExamSettings.MultipleChoiceCount > 0)
            {
                // An answer counts as missing when it is null or only whitespace.
                if (SessionSettings.MultipleChoicesAnswers.FindAll(x => x.Answer == null || x.Answer.Trim() == "").Count > 0)
                {
                    MultipleChoiceNoticeOutlet.Hidden = false;
                }
            }

            // The warning quotes the complete button's current title.
            ExitNoticeOutlet.StringValue = "By clicking the '" + ComleteExamOutlet.Title + "' button you are exiting DorreLia." + Environment.NewLine + "You will not be able to change any portion of your typed exam." + Environment.NewLine + "Only exit if you are COMPLETELY done with this exam.";

            ProgressBarOutlet.Hidden = true;

            SplitViewBoxOutlet.Hidden = true;
        }
        /// <summary>
        /// Shows the exit screen with only the return button, hiding the exam. It acts only when
        /// the exit screen is not already visible, so repeated hides change nothing.
        /// </summary>
        private void ExamHide()
        {
            if (ExitBoxOutlet.Hidden)
            {
                ResizeView();

                ExitBoxOutlet.Hidden = false;
                ExamReturnOutlet.Hidden = false;
                ExitNoticeOutlet.Hidden = false;


                PreviousQuestionOutlet.Hidden = true;
                NextQuestionOutlet.Hidden = true;
                CurrentQuestionLabel.Hidden = true;
                ToolBar.Hidden = true;
                ExamInfoTabView.Hidden = true;
                ExamTabView.Hidden = true;
                ComleteExamOutlet.Hidden = true;
                MultipleChoiceNoticeOutlet.Hidden = true;
                

                ExitNoticeOutlet.StringValue = "Click return to exam to go back to your exam.";

                ProgressBarOutlet.Hidden = true;

                SplitViewBoxOutlet.Hidden = true;

            }
        }
        /// <summary>
        /// Works from a currentIndex one greater than the selected tab's index and selects
        /// currentIndex - 2 when currentIndex &gt; 1. For example, question 2 with a document tab
        /// gives 3, so tab 1 is selected. The document tab gives 0, so nothing moves.
        /// </summary>
        private void PreviousQuestion()
        {
            int currentIndex = 0;
            if (SessionSettings.IsExamViewSelected)
            {
                currentIndex = 0;
            }
            else if (SessionSettings.IsMultipleChoiceSelected)
            {
                // For the multiple-choice tab, Items.Length minus 2 selects the tab just before
                // it.
                currentIndex = ExamTabView.Items.Length;
            }
            else
            {
                currentIndex = SessionSettings.SelectedEditor.Id + preTab;
            }
            if (currentIndex > 1)
            {
                currentIndex = currentIndex - 2;
                ExamTabView.SelectAt(currentIndex);
            }
        }
        /// <summary>
        /// Works from a currentIndex equal to the selected tab's index plus one and selects it if
        /// such a tab exists. For example, question 2 without a document tab selects index 2. For
        /// the multiple-choice tab currentIndex is Items.Length, so nothing moves.
        /// </summary>
        private void NextQuestion()
        {
            int currentIndex = 0;
            if (SessionSettings.IsExamViewSelected)
            {
                currentIndex = 1;
            }
            else if (SessionSettings.IsMultipleChoiceSelected)
            {
                currentIndex = ExamTabView.Items.Length;
            }
            else
            {
                currentIndex = SessionSettings.SelectedEditor.Id + preTab;
            }

            if (ExamTabView.Items.Length > currentIndex)
            {
                ExamTabView.SelectAt(currentIndex);
            }
        }
        /// <summary>
        /// Finalizes the exam. It shows the progress bar and sets the end time, then compiles the
        /// final text and encrypts it into FinalExamName. It encrypts and deletes each question,
        /// log and multiple-choice backup, then uploads through the API or the HTTP server.
        /// Encryption failures are logged and reported as a failed local save, but upload still
        /// runs. It ends by closing the settings file, showing the final screen and stopping the
        /// progress bar.
        /// </summary>
        private void CompleteExam()
        {
            bool encryptionWorked = true;
            ProgressBarOutlet.Hidden = false;
            // Starts the repeating progress timer that StopProgressBar stops at the end.
            UpdateProgressBar();
            SessionSettings.ExamSettings.EndTime = DateTime.Now;
            CompileExamService compileExamService = new CompileExamService(_eBBNSTextEditors);

            // For example, "A12--CL7--Mar-15-14-05-09.enc" for anonymous number A12 and class CL7.
            FinalExamName = SessionSettings.ExamSettings.AnonymousNumber.Trim() + "--" + SessionSettings.ExamSettings.ClassId + "--" + DateTime.Now.ToString("MMM-dd-HH-mm-ss") + ".enc";
            bool networksave;

            try
            {

                // CompileExam(true) builds the final version, unlike the autosave's false.
                ExamEncryptionService.EncryptFinalExam(compileExamService.CompileExam(true).ToString(), FinalExamName);

                // Question N's text and log backups follow the same "-question-N" and
                // "-log-question-N" naming that LoadEssayQuestions reads.
                for (int i = 0; i < SessionSettings.ExamSettings.EssayCount; i++)
                {
                    ExamEncryptionService.EncryptAndDeleteBackupFiles(SessionSettings.ExamSettings.BackupFileName + "-question-" + (i + 1).ToString() + ".exm");
                    ExamEncryptionService.EncryptAndDeleteBackupFiles(SessionSettings.ExamSettings.BackupFileName + "-log-question-" + (i + 1).ToString() + ".exm");

                }
                if (SessionSettings.ExamSettings.MultipleChoiceCount > 0)
                {
                    ExamEncryptionService.EncryptAndDeleteBackupFiles(SessionSettings.ExamSettings.BackupFileName + "-mchoice.exm");
                    ExamEncryptionService.EncryptAndDeleteBackupFiles(SessionSettings.ExamSettings.BackupFileName + "-log-mchoice.exm");

                }
                // Checked for existence first, because this log file may not have been written.
                if (File.Exists(SessionSettings.ExamSettings.BackupFileName + "--log-questions.exm"))
                {
                    ExamEncryptionService.EncryptAndDeleteBackupFiles(SessionSettings.ExamSettings.BackupFileName + "--log-questions.exm");
                }

            }
            catch (Exception ex)
            {

                // A failure here skips the remaining files in this block, but the method
                // continues.
                encryptionWorked = false;
                ErrorLogService.WriteErrorLog("Exam Controler", "Complete Exam", ex.Message);
            }

            // Sits outside the try, so an exception here is not caught by the handler above.
            ExamEncryptionService.EncryptAndDeleteBackupFiles(Path.Combine(Folders.EBBApplicationSettingsExams, SessionSettings.ExamSettings.ExamFolder + "/recoveryLog.exm"));
            networksave = false;
            // ApiSave chooses the REST upload, which also sends the exam information; otherwise
            // the file is posted to the school's HTTP server. Either way, success decides the
            // final message.
            if (SessionSettings.SchoolSettings.ApiSave)
            {
                ApiRestCalls apiRestCalls = new ApiRestCalls();
                apiRestCalls.UploadExamInformation(SessionSettings.ExamSettings);
                networksave = apiRestCalls.UploadExam(Path.Combine(Folders.EBBApplicationSettingsExams, SessionSettings.ExamSettings.ExamFolder, FinalExamName), SessionSettings.ExamSettings.GUID);
            }
            else
            {
                SaveNetworkService saveNetworkService = new SaveNetworkService();
                saveNetworkService.UploadExam(Path.Combine(Folders.EBBApplicationSettingsExams, SessionSettings.ExamSettings.ExamFolder, FinalExamName), SessionSettings.SchoolSettings.HTTPServer, SessionSettings.SchoolSettings.HTTPUploadURL,
                SessionSettings.SchoolSettings.Username, SessionSettings.SchoolSettings.Password, SessionSettings.SchoolSettings.IsSSL, SessionSettings.ExamSettings.StudentEmail);
                networksave = saveNetworkService.IsSuccess;
            }
            // Called before the final screen whether or not the upload succeeded.
            _examSettingService.CloseExamSettingsFile(SessionSettings.ExamSettings);
            ShowFinalScreen(networksave, encryptionWorked);
            StopProgressBar();
        }
        /// <summary>
        /// Shows the result. The message starts green as success. A network failure turns it
        /// yellow, shows retry and arms the manual upload, and a local failure turns it red and
        /// empties the text. A non-empty language string replaces the message. It then restores
        /// sound and the screen saver, and for locked exams above major version 10 it removes key
        /// mappings and restores system settings.
        /// </summary>
        private void ShowFinalScreen(bool isNetworkSaveSuccess, bool isLocalSaveSuccess, string language = "")
        {
            ProgressBarOutlet.Hidden = true;
            ExamReturnOutlet.Hidden = true;
            ComleteExamOutlet.Hidden = true;
            ExitNoticeOutlet.Hidden = true;
            MultipleChoiceNoticeOutlet.Hidden = true;

            NSColor statusColor = NSColor.Green;
            ExitNoticeOutlet.StringValue = "Your exam was uploaded and saved successfully.";
            if (!isNetworkSaveSuccess)
            {
                ExitNoticeOutlet.StringValue = "DorreLia was unable to automatically upload your exam." + Environment.NewLine + "You can retry by clicking the '" + NetworkRetryOutlet.Title + "' button" + Environment.NewLine + "OR" + Environment.NewLine + "DorreLia will open your default web browser" + Environment.NewLine + "to a webpage you can manually upload your exam when you exit.";
                statusColor = NSColor.Yellow;
                NetworkRetryOutlet.Hidden = false;
                IsOpenManualUpload = true;
            }
            // Checked after the network case, so a local failure takes precedence for the color
            // and the text.
            if (!isLocalSaveSuccess)
            {
                ExitNoticeOutlet.StringValue = "";
                statusColor = NSColor.Red;
            }

            // NetworkRetry_Action passes its own failure text here, and passes an empty string on
            // success so the default message stays.
            if (!string.IsNullOrEmpty(language))
            {
                ExitNoticeOutlet.StringValue = language;
            }

            ExitNoticeOutlet.Hidden = false;

            ExitExamOutlet.Hidden = false;



          
            ExitBoxOutlet.FillColor = statusColor;
            if (new NSProcessInfo().IsOperatingSystemAtLeastVersion(new NSOperatingSystemVersion(10, 14, 0)))
            {
                ExitButtonBoxOutlet.FillColor = statusColor;
            }
            else
            {
                ExitButtonBoxOutlet.FillColor = statusColor;
            }

            // Runs after NetworkRetryOutlet may have been unhidden, so exit and retry are laid out
            // side by side.
            ResizeView();

            // Runs on every call, including each retry.
            EnableSound();
            EnableScreenSaver();

            // Key mapping and system settings are undone above major version 10, matching where
            // they are applied. Undoing happens only for locked exams.
            if (device.MajorVersion > 10 && SessionSettings.ExamSettings.ExamTypeId == 1)
            {
                if (IsButtonsRemapped)
                {
                    RemoveKeyMapping();
                }
                RestoreSystemSystems();
            }
        }
        /// <summary>
        /// Starts a repeating 0.5-second NSTimer that advances the bar by 20 per fire, giving 20,
        /// 40, 60, 80, 100, then back to 20. The timer is kept in t for StopProgressBar. It throws
        /// if a fire arrives off the main thread.
        /// </summary>
        private void UpdateProgressBar()
        {
            double progressValue = 0.0;
            t = NSTimer.CreateRepeatingScheduledTimer( 0.5, (timer) =>
            {
                if (!NSThread.Current.IsMainThread)
                {
                    throw new InvalidOperationException("NSTimer should invoke on main?");
                }

                if (progressValue >= 100)
                {
                    // At 100 the value resets to 0 before the next +20, so it never exceeds 100.
                    progressValue = 0.0;
                }

                progressValue += 20.0;
                ProgressBarOutlet.DoubleValue = progressValue;
            });

        }
        /// <summary>
        /// The running progress timer. StopProgressBar invalidates it and sets it to null, so it
        /// must be started before each stop.
        /// </summary>
        NSTimer t;
        /// <summary>
        /// Fills the bar to 100, then stops and releases the timer. Calling it when t is null
        /// throws.
        /// </summary>
        private void StopProgressBar()
        {
            ProgressBarOutlet.DoubleValue = 100.0;
            t.Invalidate();
            t = null;
        }
        /// <summary>
        /// Opens the school's manual upload page in the default browser through NSWorkspace.
        /// </summary>
        private void OpenManualUpload()
        {
            NSWorkspace.SharedWorkspace.OpenUrl(new Foundation.NSUrl(SessionSettings.SchoolSettings.ManualUploadSite));
        }

        /// <summary>
        /// Returns the index of the first info page labeled exactly "Find", or -1 when there is
        /// none. The index shifts with the page removals done at startup.
        /// </summary>
        private int GetFindTabIndex()
        {
            int index = 0;
            foreach (NSTabViewItem item in ExamInfoTabView.Items)
            {
                if (item.Label == "Find")
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        /// <summary>
        /// Builds the shortcut help text. The copy line appears only when AllowCopy is set, and the
        /// add-question line only when AddQuestion is set. The find lines are left out for one
        /// school name. The navigation lines use the school's section word, for example "⌘ + →:
        /// Next question".
        /// </summary>
        private string AddTextToShortCutMenu()
        {
            string menu = "⌘ = Command" + Environment.NewLine + Environment.NewLine +
                "⌘ +B: Bold" + Environment.NewLine +
                "⌘ +U: Underline" + Environment.NewLine +
                "⌘ +I: Italics" + Environment.NewLine + Environment.NewLine +
                "⌘ +L: Left Align" + Environment.NewLine +
                "⌘ +E: Center Align" + Environment.NewLine +
                "⌘ +R:  Right Align" + Environment.NewLine + Environment.NewLine +
                "⌘ +X: Cut" + Environment.NewLine;
            if (SessionSettings.SchoolSettings.AllowCopy)
            {
                menu = menu + "⌘ +C: Copy" + Environment.NewLine;
            }
            menu = menu + "⌘ +V: Paste" + Environment.NewLine + Environment.NewLine +
                "⌘ +Z: Undo" + Environment.NewLine +
                "⌘ +Y: Redo" + Environment.NewLine + Environment.NewLine +
                "⌘ +A: Select All items" + Environment.NewLine + Environment.NewLine;

            // An exact string comparison; every other school name gets the find lines.
            if (SessionSettings.SchoolSettings.SchoolName != "Elrezo University School of Law")
            {
                menu = menu + "⌘ +F: Find Text" + Environment.NewLine +
                    "⌘ +G: Find Again" + Environment.NewLine + Environment.NewLine;
            }
            if (SessionSettings.SchoolSettings.AddQuestion)
            {
                menu = menu + "⌘ +T: Add " + SessionSettings.SchoolSettings.QuestionSection + Environment.NewLine;
            }
            menu = menu + "⌘ + →: Next " + SessionSettings.SchoolSettings.QuestionSection + Environment.NewLine;
            menu = menu + "⌘ + ←: Previous " + SessionSettings.SchoolSettings.QuestionSection + Environment.NewLine + Environment.NewLine;

            menu = menu + "⌘ +H: Hide the exam" + Environment.NewLine +
                "⌘ +Q: Finish Exam";

            return menu;

        }
        /// <summary>
        /// Takes a tab index. Previous is disabled at index 0 and Next at the last tab. The label
        /// reads "Exam" for index 0 when a document is set, "MChoice" for the last tab when
        /// multiple choice exists, and otherwise section plus number. For example, index 2 with a
        /// document tab gives number 2 + 1 - 1 = 2.
        /// </summary>
        private void UpdateTabStatus(int selectedIndex)
        {
            if (selectedIndex <= 0)
            {
                PreviousQuestionOutlet.Enabled = false;
            }
            else
            {
                PreviousQuestionOutlet.Enabled = true;
            }
            // For example, with 4 tabs Next is disabled at index 3, because 3 + 1 >= 4.
            if (selectedIndex + 1 >= ExamTabView.Items.Length)
            {
                NextQuestionOutlet.Enabled = false;
            }
            else
            {
                NextQuestionOutlet.Enabled = true;
            }

            if (!string.IsNullOrEmpty(SessionSettings.ExamSettings.ExamFile) && selectedIndex == 0)
            {
                CurrentQuestionLabel.StringValue = "Exam";
            }
            else if (SessionSettings.ExamSettings.MultipleChoiceCount > 0 && selectedIndex + 1 >= ExamTabView.Items.Length)
            {
                CurrentQuestionLabel.StringValue = "MChoice";
            }
            else
            {
                CurrentQuestionLabel.StringValue = TextManipulate.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection) + " " + (selectedIndex + 1 - preTab).ToString();
            }
        }
        #endregion
        /// <summary>
        /// Passes key presses to the base class; shortcuts arrive through the editors'
        /// ShortcutKeyClick event instead.
        /// </summary>
        public override void KeyDown(NSEvent theEvent)
        {
            base.KeyDown(theEvent);
        }

        #region Outlets

        /// <summary>
        /// Each outlet below is connected by name through the Outlet attribute, and
        /// ReleaseDesignerOutlets disposes each one.
        /// </summary>
        [Outlet]
        NSButton AddTabOutlet { get; set; }

        [Outlet]
        NSButton BoldOutlet { get; set; }

        [Outlet]
        NSButton CenterAlignOutlet { get; set; }

        [Outlet]
        NSTextField CharacterCountText { get; set; }

        [Outlet]
        NSButton ComleteExamOutlet { get; set; }

        [Outlet]
        NSButton CopyOutlet { get; set; }

        [Outlet]
        NSTextField CurrentQuestionLabel { get; set; }

        [Outlet]
        NSTextField CursorLocationText { get; set; }

        [Outlet]
        NSButton CutOutlet { get; set; }

        [Outlet]
        NSBox ExamFileViewBoxOutlet { get; set; }

        [Outlet]
        NSTabViewItem ExamInfoTabOutlet { get; set; }

        /// <summary>
        /// Side panel pages. The code addresses them by index: 0 essays, 1 document, 2 multiple
        /// choice and 4 spell before removals.
        /// </summary>
        [Outlet]
        NSTabView ExamInfoTabView { get; set; }

        [Outlet]
        NSButton ExamReturnOutlet { get; set; }

        /// <summary>
        /// Tab order: optional document tab at 0, then the essay tabs in id order, then the
        /// multiple-choice tab last.
        /// </summary>
        [Outlet]
        NSTabView ExamTabView { get; set; }

        [Outlet]
        NSBox ExitBoxOutlet { get; set; }

        [Outlet]
        NSBox ExitButtonBoxOutlet { get; set; }

        [Outlet]
        NSButton ExitExamOutlet { get; set; }

        [Outlet]
        NSTextField ExitNoticeOutlet { get; set; }

        [Outlet]
        NSButton FindButtonOutlet { get; set; }

        [Outlet]
        NSButton FindCaseSensitiveOutlet { get; set; }

        [Outlet]
        NSTabViewItem FindInfoTabOutlet { get; set; }

        [Outlet]
        NSTextField FindInputText { get; set; }

        [Outlet]
        NSButton FindStartAtTopOutlet { get; set; }

        [Outlet]
        NSTextField FindStatusResultsOutlet { get; set; }

        [Outlet]
        NSButton FinishExamMCOutlet { get; set; }

        [Outlet]
        NSButton FinishOutlet { get; set; }

        [Outlet]
        NSButton InsertBulletOutlet { get; set; }

        [Outlet]
        NSButton InsertParagraphOutlet { get; set; }

        [Outlet]
        NSButton InsertSectionOutlet { get; set; }

        [Outlet]
        NSButton ItalicsOutlet { get; set; }

        [Outlet]
        NSButton LeftAlignOutlet { get; set; }

        [Outlet]
        NSTextField LineCountText { get; set; }

        [Outlet]
        NSTabViewItem MChoiceInfoTabOutlet { get; set; }

        [Outlet]
        NSTextField MChoiceTimerOutlet { get; set; }

        [Outlet]
        NSTextField MCLastAnswered { get; set; }

        [Outlet]
        NSTextField MCMarked { get; set; }

        [Outlet]
        NSTextField MCNotAnswered { get; set; }

        [Outlet]
        NSTextField MCTimer { get; set; }

        [Outlet]
        NSTextField MCTotalAnswered { get; set; }

        [Outlet]
        NSTextField MultipleChoiceNoticeOutlet { get; set; }

        [Outlet]
        NSButton NetworkRetryOutlet { get; set; }

        [Outlet]
        NSButton NextQuestionOutlet { get; set; }

        [Outlet]
        NSTextField PageCountText { get; set; }

        [Outlet]
        NSButton PasteOutlet { get; set; }

        [Outlet]
        NSButton PreviousQuestionOutlet { get; set; }

        [Outlet]
        NSProgressIndicator ProgressBarOutlet { get; set; }

        [Outlet]
        NSButton RedoOutlet { get; set; }

        [Outlet]
        NSButton RightAlignOutlet { get; set; }

        [Outlet]
        NSTextField SelectWordCountText { get; set; }

        [Outlet]
        NSTabViewItem ShortcutInfoTabOutlet { get; set; }

        [Outlet]
        NSTextField ShortcutMenuOutlet { get; set; }

        [Outlet]
        NSTextField ShortcutTimerOutlet { get; set; }

        [Outlet]
        NSBox SideMenuBox { get; set; }

        [Outlet]
        NSButton SpellChangeOutlet { get; set; }

        [Outlet]
        NSTextField SpellChangeWord { get; set; }

        [Outlet]
        NSButton SpellCheckOutlet { get; set; }

        [Outlet]
        NSTabViewItem SpellCheckTab { get; set; }

        [Outlet]
        NSButton SpellIgnoreAllOutlet { get; set; }

        [Outlet]
        NSButton SpellIgnoreOutlet { get; set; }

        [Outlet]
        NSTextField SpellMisspelledWord { get; set; }

        [Outlet]
        NSButton SpellStartOutlet { get; set; }

        [Outlet]
        NSTextField SpellStatus { get; set; }

        [Outlet]
        NSButton SpellStopOutlet { get; set; }

        [Outlet]
        NSTableView SpellSuggestion { get; set; }

        [Outlet]
        NSBox SplitViewBoxOutlet { get; set; }

        [Outlet]
        NSButton SplitViewOutlet { get; set; }

        [Outlet]
        NSTextField TimerText { get; set; }

        [Outlet]
        NSBox ToolBar { get; set; }

        [Outlet]
        NSButton UnderlineOutlet { get; set; }

        [Outlet]
        NSButton UndoOutlet { get; set; }

        [Outlet]
        NSTextField WordCountText { get; set; }

        [Outlet]
        NSButton ZoomInOutlet { get; set; }

        [Outlet]
        NSButton ZoomOutOutlet { get; set; }

        #endregion

        /// <summary>
        /// Adds one essay tab when the school allows it, unhiding the navigation arrows. It saves
        /// the settings in every case. When the count reaches exactly 11, earlier tabs are
        /// relabeled to the shorter hyphen form. For example, with 3 essays and no document tab,
        /// question 4 is inserted at index 3 and multiple choice moves to index 4.
        /// </summary>
        [Action("AddTab:")]
        void AddTab(Foundation.NSObject sender)
        {
            if (SessionSettings.SchoolSettings.AddQuestion)
            {
                if (NextQuestionOutlet.Hidden)
                {
                    NextQuestionOutlet.Hidden = false;
                    NextQuestionOutlet.Enabled = true;
                }
                if (PreviousQuestionOutlet.Hidden)
                {
                    PreviousQuestionOutlet.Hidden = false;
                }
                // The count is raised first, so CreateTab receives the new question's id.
                SessionSettings.ExamSettings.EssayCount++;
                CreateTab(SessionSettings.ExamSettings.EssayCount);

                
            }
            ExamSettingService examSettingService = new ExamSettingService();
            examSettingService.SaveSettingsFile(SessionSettings.ExamSettings);

            // Runs only on the step to exactly 11, so the relabeling happens once. Tabs whose
            // label contains the capitalized section word get it replaced.
            if (SessionSettings.ExamSettings.EssayCount == 11)
            {
                foreach (NSTabViewItem nSTabViewItem in ExamTabView.Items)
                {
                    if (nSTabViewItem.Label.Contains(TextManipulate.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection)))
                    {
                        nSTabViewItem.Label = nSTabViewItem.Label.Replace(TextManipulate.FirstCharToUpper(SessionSettings.SchoolSettings.QuestionSection), TextManipulate.FirstCharOnlyToUpper(SessionSettings.SchoolSettings.QuestionSection) + "-");
                    }
                }
            }
        }

        [Action("BoldAction:")]
        void BoldAction(NSObject sender)
        {
            SessionSettings.SelectedEditor.Bold();
        }

        [Action("CenterAlignAction:")]
        void CenterAlignAction(NSObject sender)
        {
            SessionSettings.SelectedEditor.SetAlignment(CenterAlignment);
        }

        /// <summary>
        /// Pauses the timer first, so ticks, autosaves and re-mutes stop before CompleteExam
        /// compiles and encrypts.
        /// </summary>
        [Action("CompleteExamAction:")]
        void CompleteExamAction(NSObject sender)
        {
            timerService.PauseTimer();
            CompleteExam();
        }

        [Action("CopyAction:")]
        void CopyAction(NSObject sender)
        {
            SessionSettings.SelectedEditor.CopyText();
        }


        [Action("CutAction:")]
        void CutAction(NSObject sender)
        {
            SessionSettings.SelectedEditor.CutText();
        }



        /// <summary>
        /// Opens the manual upload page when the upload failed or when the school name matches one
        /// of the configured cases, then terminates the app.
        /// </summary>
        [Action("ExitButton_Action:")]
        void ExitButton_Action(NSObject sender)
        {

            // && binds tighter than ||, so this is IsOpenManualUpload, or the first name matching
            // with IsApi off, or the second name matching regardless of IsApi.
            if (IsOpenManualUpload || (SessionSettings.SchoolSettings.SchoolName.Contains("Renteno") && !SessionSettings.AppSettings.IsApi || SessionSettings.SchoolSettings.SchoolName.Contains("Fenbedex")))
            {
                OpenManualUpload();
            }
            NSApplication.SharedApplication.Terminate(this);
        }

        [Action("ExitExam:")]
        void ExitExam(NSObject sender)
        {
            FinishExam();
        }

        /// <summary>
        /// Searches the selected editor with the case and start-at-top settings, then unchecks
        /// start-at-top so the next search continues. If WordFound reported the end of the document
        /// during this search, the check stays on and the flag is cleared, so the next click
        /// restarts from the top.
        /// </summary>
        [Action("FindButtonAction:")]
        void FindButtonAction(Foundation.NSObject sender)
        {
            SessionSettings.SelectedEditor.FindWord(FindInputText.StringValue, FindCaseSensitiveOutlet.State == NSCellStateValue.On ? true : false, FindStartAtTopOutlet.State == NSCellStateValue.On ? true : false);
            if (!skipSettingStartAtTop)
            {
                FindStartAtTopOutlet.State = NSCellStateValue.Off;
            }
            skipSettingStartAtTop = false;
        }

        /// <summary>
        /// Same search as FindButtonAction, but start-at-top is left as it is.
        /// </summary>
        [Action("FindNextButtonAction:")]
        void FindNextButtonAction(Foundation.NSObject sender)
        {
            SessionSettings.SelectedEditor.FindWord(FindInputText.StringValue, FindCaseSensitiveOutlet.State == NSCellStateValue.On ? true : false, FindStartAtTopOutlet.State == NSCellStateValue.On ? true : false);
        }

        /// <summary>
        /// Same path as ExitExam, used from the multiple-choice tab.
        /// </summary>
        [Action("FinishExamMCAction:")]
        void FinishExamMCAction(NSObject sender)
        {
            FinishExam();
        }

        [Action("HideExamButtonAction:")]
        void HideExamButtonAction(NSObject sender)
        {
            ExamHide();
        }

        [Action("InsertBulletAction:")]
        void InsertBulletAction(NSObject sender)
        {
            SessionSettings.SelectedEditor.InsertSpecialCharacter("•");
        }

        [Action("InsertPageBreakAction:")]
        void InsertPageBreakAction(NSObject sender)
        {
            SessionSettings.SelectedEditor.InsertPageBreak();
        }

        [Action("InsertParagraphAction:")]
        void InsertParagraphAction(NSObject sender)
        {
            SessionSettings.SelectedEditor.InsertSpecialCharacter("¶");
        }

        [Action("InsertSectionAction:")]
        void InsertSectionAction(NSObject sender)
        {
            SessionSettings.SelectedEditor.InsertSpecialCharacter("§");
        }

        [Action("ItalicAction:")]
        void ItalicAction(NSObject sender)
        {
            SessionSettings.SelectedEditor.Italics();
        }

        [Action("LeftAlignAction:")]
        void LeftAlignAction(NSObject sender)
        {
            SessionSettings.SelectedEditor.SetAlignment(LeftAlignment);
        }


        /// <summary>
        /// Re-enters secured full screen and ends the listed processes, the same as at startup.
        /// </summary>
        [Action("LockExam:")]
        void LockExam(NSObject sender)
        {
            SecureExam();
        }

        /// <summary>
        /// Retries the upload through the HTTP server path whatever ApiSave is set to, reusing
        /// FinalExamName. It calls ShowFinalScreen with local success true and a failure text only
        /// when the retry fails. ShowFinalScreen then repeats its restore steps.
        /// </summary>
        [Action("NetworkRetry_Action:")]
        void NetworkRetry_Action(Foundation.NSObject sender)
        {
            SaveNetworkService saveNetworkService = new SaveNetworkService();
            saveNetworkService.UploadExam(Path.Combine(Folders.EBBApplicationSettingsExams, SessionSettings.ExamSettings.ExamFolder, FinalExamName), SessionSettings.SchoolSettings.HTTPServer, SessionSettings.SchoolSettings.HTTPUploadURL, SessionSettings.SchoolSettings.Username, SessionSettings.SchoolSettings.Password, SessionSettings.SchoolSettings.IsSSL, SessionSettings.ExamSettings.StudentEmail);
            ShowFinalScreen(saveNetworkService.IsSuccess,true, !saveNetworkService.IsSuccess ? "DorreLia tried again, but was still unable to automatically upload your exam." + Environment.NewLine + "You can retry by clicking the '" + NetworkRetryOutlet.Title + "' button" + Environment.NewLine + "OR" + Environment.NewLine + "DorreLia will open your default web browser" + Environment.NewLine + "to a webpage where you can manually upload your exam when you exit." : "");
        }

        [Action("NextQuestionAction:")]
        void NextQuestionAction(NSObject sender)
        {
           NextQuestion();
        }

        /// <summary>
        /// Selects the last tab, which is the multiple-choice tab when one exists.
        /// </summary>
        [Action("OpenMulitpleChoiceTab:")]
        void OpenMulitpleChoiceTab(Foundation.NSObject sender)
        {
            ExamTabView.SelectAt(ExamTabView.Items.Length - 1);
        }


        [Action("PasteAction:")]
        void PasteAction(NSObject sender)
        {
            SessionSettings.SelectedEditor.PasteText();
        }

        [Action("PreviousQuestionAction:")]
        void PreviousQuestionAction(NSObject sender)
        {
            PreviousQuestion();
        }

        [Action("RedoAction:")]
        void RedoAction(NSObject sender)
        {
            SessionSettings.SelectedEditor.Redo();
        }

        /// <summary>
        /// Leaves the exit screen shown by FinishExam or ExamHide. It restarts the timer and
        /// restores the tabs, the navigation arrows when there is more than one place to go, and
        /// the document box when split or document is active.
        /// </summary>
        [Action("ReturnExam_Action:")]
        void ReturnExam_Action(NSObject sender)
        {
            ExitBoxOutlet.Hidden = true;
            ExamInfoTabView.Hidden = false;
            ExamTabView.Hidden = false;
            timerService.EnableTimer();
            if (!SessionSettings.IsMultipleChoiceSelected && !SessionSettings.IsExamViewSelected)
            {
                ToolBar.Hidden = true;
                ToolBar.Hidden = false;
            }
            else if (SessionSettings.IsMultipleChoiceSelected)
            {
                FinishExamMCOutlet.Hidden = false;
            }

            // The arrows come back only when there is more than one essay or a multiple-choice
            // tab.
            if (SessionSettings.ExamSettings.EssayCount > 1 || SessionSettings.ExamSettings.MultipleChoiceCount > 0)
            {
                PreviousQuestionOutlet.Hidden = false;
                NextQuestionOutlet.Hidden = false;
            }

            if (IsSplitView || SessionSettings.IsExamViewSelected)
            {
                SplitViewBoxOutlet.Hidden = false;
            }

            CurrentQuestionLabel.Hidden = false;
        }

        [Action("RightAlignAction:")]
        void RightAlignAction(NSObject sender)
        {
            SessionSettings.SelectedEditor.SetAlignment(RightAlignment);
        }

        /// <summary>
        /// Replaces the current misspelling with the typed word, clears the panel and continues
        /// checking. A blank replacement only shows a status message. It does nothing on the
        /// multiple-choice tab or when spell check is off.
        /// </summary>
        [Action("SpellChange:")]
        void SpellChange(NSObject sender)
        {
            if (SessionSettings.ExamSettings.IsSpellCheck && !SessionSettings.IsMultipleChoiceSelected)
            {
                if (!string.IsNullOrEmpty(SpellChangeWord.StringValue.Trim()))
                {
                    SessionSettings.SelectedEditor.SpellCheckReplaceWord(SpellChangeWord.StringValue);
                    ClearSpellCheck();
                    SessionSettings.SelectedEditor.StartSpellCheck();
                }
                else
                {
                    UpdateSpellStatus("Unable to change work to empty text.");
                }
            }
        }

        /// <summary>
        /// When the button is turned on, starts a check, turns off continuous checking and
        /// automatic completion and replacement, and shows the spell page: index 4 with multiple
        /// choice, 3 without. When it is turned off, only continuous checking is disabled.
        /// </summary>
        [Action("SpellCheckAction:")]
        void SpellCheckAction(NSObject sender)
        {
            if (SessionSettings.ExamSettings.IsSpellCheck)
            {
                if (SpellCheckOutlet.State == NSCellStateValue.On)
                {
                    SessionSettings.SelectedEditor.StartSpellCheck(true);
                    SessionSettings.SelectedEditor.ContinuousSpellCheckingEnabled = false;
                    SessionSettings.SelectedEditor.AutomaticTextCompletionEnabled = false;
                    SessionSettings.SelectedEditor.AutomaticTextReplacementEnabled = false;
                    int labelIndex = 3;
                    if (SessionSettings.ExamSettings.MultipleChoiceCount > 0)
                    {
                        labelIndex = 4;
                    }
                    ExamInfoTabView.Select(ExamInfoTabView.Items[labelIndex]);
                }
                else
                {
                    SessionSettings.SelectedEditor.ContinuousSpellCheckingEnabled = false;
                }
            }
        }

        /// <summary>
        /// Skips the current word and continues checking from there.
        /// </summary>
        [Action("SpellIgnore:")]
        void SpellIgnore(NSObject sender)
        {
            UpdateSpellStatus("Spell Checking");
            DisableSpellButtons();
            ClearSpellCheck();
            SessionSettings.SelectedEditor.StartSpellCheck();
        }

        /// <summary>
        /// Adds the word to the editor's ignore list before the check restarts, so further
        /// occurrences are skipped.
        /// </summary>
        [Action("SpellIgnoreAll:")]
        void SpellIgnoreAll(NSObject sender)
        {
            UpdateSpellStatus("Spell Checking");
            DisableSpellButtons();
            SessionSettings.SelectedEditor.AddIgnoreWord(SpellMisspelledWord.StringValue);
            ClearSpellCheck();
            SessionSettings.SelectedEditor.StartSpellCheck();
        }

        /// <summary>
        /// Starts a spell check in the selected editor; ignored on the multiple-choice tab.
        /// </summary>
        [Action("SpellStart:")]
        void SpellStart(NSObject sender)
        {
            if (!SessionSettings.IsMultipleChoiceSelected)
            {
                UpdateSpellStatus("Spell Checking");
                DisableSpellButtons();
                ClearSpellCheck();
                SessionSettings.SelectedEditor.StartSpellCheck();
            }
        }

        /// <summary>
        /// Resets the panel and stops the editor's check; ignored on the multiple-choice tab.
        /// </summary>
        [Action("SpellStop:")]
        void SpellStop(NSObject sender)
        {
            if (!SessionSettings.IsMultipleChoiceSelected)
            {
                StopSpellChecker();
                SessionSettings.SelectedEditor.StopSpellCheck();
            }
        }

        /// <summary>
        /// Copies the clicked suggestion, trimmed, into the replacement field. ClickedRow is -1
        /// when the click misses every row, and that case is ignored.
        /// </summary>
        [Action("SpellSuggestions:")]
        void SpellSuggestions(NSObject sender)
        {
            if (SpellSuggestion.RowCount > 0 && SpellSuggestion.ClickedRow >= 0)
            {
                SpellChangeWord.StringValue = spellCheckDataSource.SuggestedWords[(int)SpellSuggestion.ClickedRow].Trim();
            }
        }

        /// <summary>
        /// Passing the current flag flips split mode. SplitView already resizes, and the layout
        /// runs again here.
        /// </summary>
        [Action("SplitViewAction:")]
        void SplitViewAction(NSObject sender)
        {
            SplitView(IsSplitView);

            ResizeView();
        }

        [Action("UnderlineAction:")]
        void UnderlineAction(NSObject sender)
        {
            SessionSettings.SelectedEditor.Underline();
        }

        [Action("UndoAction:")]
        void UndoAction(NSObject sender)
        {
            SessionSettings.SelectedEditor.Undo();
        }

        /// <summary>
        /// Leaves full screen only; nothing else set by SecureExam is undone.
        /// </summary>
        [Action("Unlock:")]
        void Unlock(NSObject sender)
        {
            UnsecureExam();
        }

        /// <summary>
        /// After the font size change, the toolbar is refreshed so the zoom buttons' enabled state
        /// matches the editor.
        /// </summary>
        [Action("ZoomInAction:")]
        void ZoomInAction(NSObject sender)
        {
            SessionSettings.SelectedEditor.IncreaseFontSize();
            _SelectionChanged(null, null);
        }

        [Action("ZoomOutAction:")]
        void ZoomOutAction(NSObject sender)
        {
            SessionSettings.SelectedEditor.DecreaseFontSize();
            _SelectionChanged(null, null);
        }

        /// <summary>
        /// Disposes each connected outlet and clears its reference. The null checks let it run when
        /// some outlets were never connected.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (AddTabOutlet != null)
            {
                AddTabOutlet.Dispose();
                AddTabOutlet = null;
            }

            if (BoldOutlet != null)
            {
                BoldOutlet.Dispose();
                BoldOutlet = null;
            }

            if (CenterAlignOutlet != null)
            {
                CenterAlignOutlet.Dispose();
                CenterAlignOutlet = null;
            }

            if (CharacterCountText != null)
            {
                CharacterCountText.Dispose();
                CharacterCountText = null;
            }

            if (ComleteExamOutlet != null)
            {
                ComleteExamOutlet.Dispose();
                ComleteExamOutlet = null;
            }

            if (CopyOutlet != null)
            {
                CopyOutlet.Dispose();
                CopyOutlet = null;
            }

            if (CurrentQuestionLabel != null)
            {
                CurrentQuestionLabel.Dispose();
                CurrentQuestionLabel = null;
            }

            if (CursorLocationText != null)
            {
                CursorLocationText.Dispose();
                CursorLocationText = null;
            }

            if (CutOutlet != null)
            {
                CutOutlet.Dispose();
                CutOutlet = null;
            }
            if (ExamFileViewBoxOutlet != null)
            {
                ExamFileViewBoxOutlet.Dispose();
                ExamFileViewBoxOutlet = null;
            }

            if (ExamInfoTabOutlet != null)
            {
                ExamInfoTabOutlet.Dispose();
                ExamInfoTabOutlet = null;
            }

            if (ExamInfoTabView != null)
            {
                ExamInfoTabView.Dispose();
                ExamInfoTabView = null;
            }

            if (ExamReturnOutlet != null)
            {
                ExamReturnOutlet.Dispose();
                ExamReturnOutlet = null;
            }

            if (ExamTabView != null)
            {
                ExamTabView.Dispose();
                ExamTabView = null;
            }

            if (ExitBoxOutlet != null)
            {
                ExitBoxOutlet.Dispose();
                ExitBoxOutlet = null;
            }

            if (ExitButtonBoxOutlet != null)
            {
                ExitButtonBoxOutlet.Dispose();
                ExitButtonBoxOutlet = null;
            }

            if (ExitExamOutlet != null)
            {
                ExitExamOutlet.Dispose();
                ExitExamOutlet = null;
            }

            if (ExitNoticeOutlet != null)
            {
                ExitNoticeOutlet.Dispose();
                ExitNoticeOutlet = null;
            }

            if (FindButtonOutlet != null)
            {
                FindButtonOutlet.Dispose();
                FindButtonOutlet = null;
            }

            if (FindCaseSensitiveOutlet != null)
            {
                FindCaseSensitiveOutlet.Dispose();
                FindCaseSensitiveOutlet = null;
            }

            if (FindInfoTabOutlet != null)
            {
                FindInfoTabOutlet.Dispose();
                FindInfoTabOutlet = null;
            }

            if (FindInputText != null)
            {
                FindInputText.Dispose();
                FindInputText = null;
            }

            if (FindStartAtTopOutlet != null)
            {
                FindStartAtTopOutlet.Dispose();
                FindStartAtTopOutlet = null;
            }

            if (FindStatusResultsOutlet != null)
            {
                FindStatusResultsOutlet.Dispose();
                FindStatusResultsOutlet = null;
            }

            if (FinishExamMCOutlet != null)
            {
                FinishExamMCOutlet.Dispose();
                FinishExamMCOutlet = null;
            }

            if (FinishOutlet != null)
            {
                FinishOutlet.Dispose();
                FinishOutlet = null;
            }

            if (InsertBulletOutlet != null)
            {
                InsertBulletOutlet.Dispose();
                InsertBulletOutlet = null;
            }

            if (InsertParagraphOutlet != null)
            {
                InsertParagraphOutlet.Dispose();
                InsertParagraphOutlet = null;
            }

            if (InsertSectionOutlet != null)
            {
                InsertSectionOutlet.Dispose();
                InsertSectionOutlet = null;
            }

            if (ItalicsOutlet != null)
            {
                ItalicsOutlet.Dispose();
                ItalicsOutlet = null;
            }

            if (LeftAlignOutlet != null)
            {
                LeftAlignOutlet.Dispose();
                LeftAlignOutlet = null;
            }

            if (LineCountText != null)
            {
                LineCountText.Dispose();
                LineCountText = null;
            }

            if (MChoiceInfoTabOutlet != null)
            {
                MChoiceInfoTabOutlet.Dispose();
                MChoiceInfoTabOutlet = null;
            }

            if (MChoiceTimerOutlet != null)
            {
                MChoiceTimerOutlet.Dispose();
                MChoiceTimerOutlet = null;
            }

            if (MCLastAnswered != null)
            {
                MCLastAnswered.Dispose();
                MCLastAnswered = null;
            }

            if (MCMarked != null)
            {
                MCMarked.Dispose();
                MCMarked = null;
            }

            if (MCNotAnswered != null)
            {
                MCNotAnswered.Dispose();
                MCNotAnswered = null;
            }

            if (MCTimer != null)
            {
                MCTimer.Dispose();
                MCTimer = null;
            }

            if (MCTotalAnswered != null)
            {
                MCTotalAnswered.Dispose();
                MCTotalAnswered = null;
            }

            if (MultipleChoiceNoticeOutlet != null)
            {
                MultipleChoiceNoticeOutlet.Dispose();
                MultipleChoiceNoticeOutlet = null;
            }

            if (NetworkRetryOutlet != null)
            {
                NetworkRetryOutlet.Dispose();
                NetworkRetryOutlet = null;
            }

            if (NextQuestionOutlet != null)
            {
                NextQuestionOutlet.Dispose();
                NextQuestionOutlet = null;
            }

            if (PageCountText != null)
            {
                PageCountText.Dispose();
                PageCountText = null;
            }

            if (PasteOutlet != null)
            {
                PasteOutlet.Dispose();
                PasteOutlet = null;
            }

            if (PreviousQuestionOutlet != null)
            {
                PreviousQuestionOutlet.Dispose();
                PreviousQuestionOutlet = null;
            }

            if (ProgressBarOutlet != null)
            {
                ProgressBarOutlet.Dispose();
                ProgressBarOutlet = null;
            }

            if (RedoOutlet != null)
            {
                RedoOutlet.Dispose();
                RedoOutlet = null;
            }

            if (RightAlignOutlet != null)
            {
                RightAlignOutlet.Dispose();
                RightAlignOutlet = null;
            }

            if (SelectWordCountText != null)
            {
                SelectWordCountText.Dispose();
                SelectWordCountText = null;
            }

            if (ShortcutInfoTabOutlet != null)
            {
                ShortcutInfoTabOutlet.Dispose();
                ShortcutInfoTabOutlet = null;
            }

            if (ShortcutMenuOutlet != null)
            {
                ShortcutMenuOutlet.Dispose();
                ShortcutMenuOutlet = null;
            }

            if (ShortcutTimerOutlet != null)
            {
                ShortcutTimerOutlet.Dispose();
                ShortcutTimerOutlet = null;
            }

            if (SideMenuBox != null)
            {
                SideMenuBox.Dispose();
                SideMenuBox = null;
            }

            if (SpellChangeOutlet != null)
            {
                SpellChangeOutlet.Dispose();
                SpellChangeOutlet = null;
            }

            if (SpellChangeWord != null)
            {
                SpellChangeWord.Dispose();
                SpellChangeWord = null;
            }

            if (SpellCheckOutlet != null)
            {
                SpellCheckOutlet.Dispose();
                SpellCheckOutlet = null;
            }

            if (SpellIgnoreAllOutlet != null)
            {
                SpellIgnoreAllOutlet.Dispose();
                SpellIgnoreAllOutlet = null;
            }

            if (SpellIgnoreOutlet != null)
            {
                SpellIgnoreOutlet.Dispose();
                SpellIgnoreOutlet = null;
            }

            if (SpellMisspelledWord != null)
            {
                SpellMisspelledWord.Dispose();
                SpellMisspelledWord = null;
            }

            if (SpellStartOutlet != null)
            {
                SpellStartOutlet.Dispose();
                SpellStartOutlet = null;
            }

            if (SpellStatus != null)
            {
                SpellStatus.Dispose();
                SpellStatus = null;
            }

            if (SpellStopOutlet != null)
            {
                SpellStopOutlet.Dispose();
                SpellStopOutlet = null;
            }

            if (SpellSuggestion != null)
            {
                SpellSuggestion.Dispose();
                SpellSuggestion = null;
            }

            if (SplitViewBoxOutlet != null)
            {
                SplitViewBoxOutlet.Dispose();
                SplitViewBoxOutlet = null;
            }

            if (SplitViewOutlet != null)
            {
                SplitViewOutlet.Dispose();
                SplitViewOutlet = null;
            }

            if (TimerText != null)
            {
                TimerText.Dispose();
                TimerText = null;
            }

            if (ToolBar != null)
            {
                ToolBar.Dispose();
                ToolBar = null;
            }

            if (UnderlineOutlet != null)
            {
                UnderlineOutlet.Dispose();
                UnderlineOutlet = null;
            }

            if (UndoOutlet != null)
            {
                UndoOutlet.Dispose();
                UndoOutlet = null;
            }

            if (WordCountText != null)
            {
                WordCountText.Dispose();
                WordCountText = null;
            }

            if (ZoomInOutlet != null)
            {
                ZoomInOutlet.Dispose();
                ZoomInOutlet = null;
            }

            if (ZoomOutOutlet != null)
            {
                ZoomOutOutlet.Dispose();
                ZoomOutOutlet = null;
            }
            if (SpellCheckTab != null)
            {
                SpellCheckTab.Dispose();
                SpellCheckTab = null;
            }
        }

    }
}
