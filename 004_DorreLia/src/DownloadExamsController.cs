/*
 * Signs a student in and downloads their exams, either from the JSON API or from a text/HTML
 * endpoint, depending on AppSettings.IsApi. Results go into SessionSettings.AvailableExams and the
 * settings file before the segue to student input. The API path stores each exam file encrypted
 * under a random name and reuses a cached file when the id, version and pass code match.
 * SessionSettings.CloseApplication is shared with the other screens: every way of leaving that
 * should not quit the app sets it to false before closing the window.
 */
using System;
using Foundation;
using AppKit;
using System.Collections.Generic;
using DorreLia.Services;
using System.Text.RegularExpressions;
using DorreLia.Models;
using System.Linq;
using Newtonsoft.Json;
using System.IO;
using DorreLia.Logic;
using DorreLia.Models.Common;

namespace DorreLia
{
	[Register("DownloadExamsController")]
	public partial class DownloadExamsController : NSViewController
	{
		public DownloadExamsController(IntPtr handle) : base(handle)
		{
		}
		/// <summary>
		/// Closing this window quits the app unless a navigation path cleared the flag first. The
		/// flag is then reset to true, so the next screen starts in its default quit-on-close
		/// state.
		/// </summary>
		public override void ViewWillDisappear()
		{
			base.ViewWillDisappear();
			if (SessionSettings.CloseApplication)
				NSApplication.SharedApplication.Terminate(this);
			SessionSettings.CloseApplication = true;
		}
		public override void ViewWillAppear()
		{
			base.ViewWillAppear();
			// The delegate is installed only when the window has none, so repeated appearances
			// keep the first one.
			if (View.Window.Delegate == null)
				View.Window.Delegate = new Controls.EBBNSWindowControllerDelegate();
		}

		public override void ViewDidLoad()
		{
			UsernameLabel.StringValue = SessionSettings.SchoolSettings.DownloadExamUsernameCaption;
			PasswordLabel.StringValue = "Password";

			// When no password is required, the field is hidden. The API request then omits
			// Password entirely.
			if (!SessionSettings.SchoolSettings.RequireExamDownloadPassword)
			{
				PasswordLabel.Hidden = true;
				Password.Hidden = true;
			}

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

		#region Search

		private void DownloadNOExams()
		{
			bool downloaded = false;

			if (SessionSettings.AppSettings.IsApi)
				downloaded = downloadExamsApi();
			else
				downloaded = downloadExamsHTML();

			if (downloaded)
			{
				// Count is checked after either path. The HTML path appends to the list, while the
				// API path replaces it only when the server returned exams.
				if (SessionSettings.AvailableExams.Count > 0)
				{
					LoadExamSettingsService service = new LoadExamSettingsService();
					service.SaveSettingsFile(SessionSettings.AvailableExams);

					// The segue runs first, then the flag is cleared, then the window closes, so
					// ViewWillDisappear sees false and does not terminate.
					PerformSegue("DownloadExams_StudentInput", this);
					SessionSettings.CloseApplication = false;
					View.Window.Close();
				}
				else
					NotificationService.Notify("DorreLia", "There are no new exams available.", NSAlertStyle.Informational);
			}
			else
				NotificationService.Notify("DorreLia", "Unable to reach your exam server, check with your technology support.", NSAlertStyle.Warning);


			// The button was disabled in DownloadExams and is re-enabled on every outcome of this
			// method.
			DownloadExamOutlet.Enabled = true;
		}

		private bool downloadExamsHTML()
		{
			string password = "";
			if (SessionSettings.SchoolSettings.RequireExamDownloadPassword)
				password = Password.StringValue;

			HTMLReadingService webService = new HTMLReadingService();
			string url = SessionSettings.SchoolSettings.DownloadExamsURL + "?username=" + Uri.EscapeDataString(Username.StringValue ?? "") + "&password=" + Uri.EscapeDataString(password ?? "");
			// The username and password fields are passed as entered, and the reply is parsed by
			// LoadFileToList.
			return LoadFileToList(webService.DownloadExams(url, Username.StringValue, Password.StringValue));
		}

		private bool downloadExamsApi()
		{
			try
			{
				Activation
				_content = new Activation();
				_content.Username = Username.StringValue;
				if (SessionSettings.SchoolSettings.RequireExamDownloadPassword)
					_content.Password = Password.StringValue;
				_content.SchoolCode = SessionSettings.AppSettings.SchoolCode;

				// Any exception from the post or from deserialising, including in the loop below,
				// makes the method return false.
				List<RemoteExam> examList = JsonConvert.DeserializeObject<List<RemoteExam>>(ApiService.ApiPost(SessionSettings.AppSettings.APIUrl + "/api/software/download/exams", JsonConvert.SerializeObject(_content)));

				LoadExamSettingsService service = new LoadExamSettingsService();
				List<RemoteExam> pastExamList = service.OpenSettingsFile();

				if (examList != null && examList.Count > 0)
				{
					foreach (RemoteExam exam in examList)
					{
						if (!String.IsNullOrEmpty(exam.ExamFile))
						{
							// A previously saved entry with the same id, version and pass code
							// already has an encrypted file, so its stored file name is reused and
							// no new download happens.
							if (pastExamList.Any(x => x.ExamId == exam.ExamId && x.ExamVersion == exam.ExamVersion && x.PassCode == exam.PassCode))
							{
								exam.ExamFile = pastExamList.Find(x => x.ExamId == exam.ExamId && x.ExamVersion == exam.ExamVersion).ExamFile;
							}
							else
							{
								// The file request carries only the file name, user id, exam id
								// and pass code.
								RemoteExam fileRequest = new RemoteExam();
								fileRequest.ExamFile = exam.ExamFile;
								fileRequest.UserId = exam.UserId;
								fileRequest.ExamId = exam.ExamId;
								fileRequest.PassCode = exam.PassCode;
								exam.ExamFile = DownloadPDF(fileRequest);
							}
						}

						// The multiple-choice data is nested JSON. The outer string becomes a
						// SoftwareMChoiceStudent, whose own MultipleChoice string is parsed again
						// into the question list.
						if (exam.MultipleChoice != null && !String.IsNullOrEmpty(exam.MultipleChoice.Trim()))
						{
							exam.StudentMultipleChoice = JsonConvert.DeserializeObject<SoftwareMChoiceStudent>(exam.MultipleChoice);
							exam.MultipleChoiceQuestions = JsonConvert.DeserializeObject<List<MultipleChoiceQuestion>>(exam.StudentMultipleChoice.MultipleChoice);

						}
					}

					// This runs only when at least one exam came back. A null or empty reply
					// leaves the saved file and the session list untouched but still returns true.
					service.SaveSettingsFile(examList);
					SessionSettings.AvailableExams = examList;
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		private string DownloadPDF(RemoteExam exam)
		{
			string webResult = ApiService.ApiPost(SessionSettings.AppSettings.APIUrl + "/api/software/download/exam/file", JsonConvert.SerializeObject(exam));

			// The key is the trimmed pass code, then the user id, then a fixed suffix, cut to 32
			// characters. For example, pass code "ab" and user 7 give "ab7" followed by the first
			// 29 suffix characters.
			Encryption aes = new Encryption((exam.PassCode.Trim() + exam.UserId.ToString() + "REPLACE_WITH_32_CHAR_KEY_SUFFIX_").Substring(0, 32));
			// The returned random name is stored in ExamFile and is later used to find the
			// encrypted copy in the settings folder.
			string encryptedFileName = Path.GetRandomFileName();
			aes.EncryptTextToFile(webResult, Path.Combine(Folders.EBBApplicationSettings, encryptedFileName));

			return encryptedFileName;
		}

		/// <summary>
		/// Expects exam records separated by "&amp;&amp;&amp;", with comma-separated fields read by
		/// position. A reply without "&amp;&amp;&amp;" returns false. A record with too few fields
		/// throws and returns false, but exams added before that record stay in the list.
		/// </summary>
		private bool LoadFileToList(string webResponse)
		{
			//check if there are exams to add
			if (webResponse.Contains("&&&"))
			{
				try
				{

					//seperate the list of exams into single exams
					string[] className = Regex.Split(webResponse, "&&&");
					for (int count = 0; count < className.Length; count++)
					{
						// Fragments of 20 characters or fewer, such as empty pieces around the
						// separators, are skipped.
						if (className[count].Length > 20)
						{
							//seperate the individual exam into tokens/elements
							string[] elements = className[count].Split(',');

							RemoteExam exam = new RemoteExam();
							exam.Lastname = elements[0] ?? "";                          // Last Name       
							exam.AnonymousNumber = elements[3] ?? "";                   // Anonymous Number
							exam.Professor = elements[4] ?? "";                         // Professor Name
							exam.CourseName = elements[5] ?? "";                        // Course Name    
							exam.ClassId = elements[6] ?? "";                           // Class ID      
							exam.ExamPassword = elements[7] ?? "";                      // Exam Password
							// Defaults when a number can't be parsed: 1 essay question, 0
							// multiple-choice questions and exam type 1.
							exam.EssayCount = ConvertToInterger(elements[8], 1);                // Essay Questions       
							exam.MultipleChoiceCount = ConvertToInterger(elements[9], 0);       // Multiple Choice
							// Only the exact text "1" enables spell check; the same rule applies
							// to copy/paste below.
							exam.IsSpellCheck = elements[10] == "1" ? true : false;       // Spell check
							exam.ExamTypeId = ConvertToInterger(elements[11], 1);               // Blocked Mode   
							exam.AllowCopyPaste = elements[12] == "1" ? true : false;     // Allow Copy from Blocked Exam
							exam.Title = elements[15] ?? "";                            // Title
							exam.ExamId = ConvertToInterger(elements[16], 0);                   // Exam ID
							exam.StudentEmail = elements[17] ?? "";                     // Student email address
							exam.UserId = ConvertToInterger(elements[19], 0);                   // User ID                    

							SessionSettings.AvailableExams.Add(exam);
						}
					}

					return true;
				}
				catch
				{
					return false;
				}
			}
			else
				return false;
		}

		/// <summary>
		/// Convert.ToInt32 returns 0 for null. Text such as "" or "x", or a number outside the int
		/// range, throws and yields defaultValue.
		/// </summary>
		private int ConvertToInterger(string input, int defaultValue)
		{
			try
			{
				return Convert.ToInt32(input);
			}
			catch
			{
				return defaultValue;
			}
		}
		#endregion

		#region Actions
		partial void DownloadExams(NSObject sender)
		{
			// The download runs synchronously on this call, so the button stays disabled until
			// DownloadNOExams finishes.
			DownloadExamOutlet.Enabled = false;
			DownloadNOExams();
		}

		partial void SkipButtonAction(NSObject sender)
		{
			// Clearing the flag before Close keeps ViewWillDisappear from quitting the app.
			SessionSettings.CloseApplication = false;
			PerformSegue("SkipButton_StudentInput", this);
			View.Window.Close();
		}
		#endregion
	}
}
