/*
 * A user control that collects exam-download credentials, fetches the student's exams and stores
 * them encrypted on disk. SetupForm must run first: it applies high-contrast colours and calls
 * buildForm, which sets captions, the vertical layout and which fields show. btnGetExams_Click
 * validates the visible fields and then takes one of two routes. With AppSettings.IsApi it posts
 * JSON to the API, caches each exam file through DownloadPDF and saves the exam list. Otherwise it
 * builds a query string for NetworkTools and writes the "&&&"-separated reply through
 * LoadFileToList. The host reads the exited and Canceled flags after the control hides itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using Microsoft.Win32;
using DorreLia.Utilities;
using System.Text.RegularExpressions;
using EncryptionLogic = DorreLia.Logic.Encryption;
using Newtonsoft.Json;
using DorreLia.Service;
using DorreLia.Models;

namespace DorreLia.UserControls
{
    public partial class ucDownloadExams : UserControl
    {
        /// <summary>
        /// Set to true by Cancel, Skip and a successful download, just before the control hides
        /// itself.
        /// </summary>
        public bool exited = false;
        /// <summary>
        /// Only the Cancel button sets this, so the host can tell a cancel apart from a skip or a
        /// success.
        /// </summary>
        public bool Canceled = false;
        /// <summary>
        /// Read only in the non-API path, where it decides whether the password goes into the query
        /// string AES-encrypted or as typed.
        /// </summary>
        public bool encryptedPassword = false;

        /// <summary>
        /// Gives the application folder and the encrypted exam file name used by DownloadPDF and
        /// LoadFileToList.
        /// </summary>
        FilesPaths pFilesPaths = new FilesPaths();

        public ucDownloadExams()
        {
            InitializeComponent();
        }

        /// <summary>
        /// In high-contrast mode the control uses the system window colours, then hides any earlier
        /// error and rebuilds the layout.
        /// </summary>
        public void SetupForm()
        {
            //load color scheme
            if (System.Windows.Forms.SystemInformation.HighContrast == true)
            {
                this.BackColor = System.Drawing.SystemColors.Window;
                ForeColor = System.Drawing.SystemColors.WindowText;
            }
            lblError.Visible = false;
            buildForm();
        }

        /// <summary>
        /// Rows are placed from a DPI-scaled top offset (TOB) plus a row step (jump); labels sit
        /// cSTATICTOP pixels below their inputs. For example, with DPISettings 96, TOB = 0.5 * 100
        /// = 50 and jump = 0.3 * 100 = 30. Username is then at 50 (label 55), password at 80 (label
        /// 85) and the buttons at 110. The decimal-to-int cast truncates any fraction.
        /// </summary>
        private void buildForm()
        {
            const int cSTATICTOP = 5;
            int TOB = (int)(System.Convert.ToDecimal(0.5) * (Models.SessionSettings.DPISettings + 4));
            int jump = (int)(System.Convert.ToDecimal(0.3) * (Models.SessionSettings.DPISettings + 4));
            int count = 0;

            //Username
            lblUsername.Text = Models.SessionSettings.SchoolSettings.DownloadExamUsernameCaption;
            lblUsername.Visible = true;
            UsernameText.Visible = true;
            // Row 0 of the layout, whose caption comes from the school settings.
            lblUsername.Top = TOB + jump * count + cSTATICTOP;
            UsernameText.Top = TOB + jump * count;
            count++;
            //Password
            if (Models.SessionSettings.SchoolSettings.RequireExamDownloadPassword)
            {
                // The password row keeps its slot in both branches, so the buttons always land two
                // steps down whether or not it is shown.
                lblPassword.Text = "Password";
                PasswordText.PasswordChar = '*';
                lblPassword.Visible = true;
                PasswordText.Visible = true;
                PasswordText.Text = "";
                lblPassword.Top = TOB + jump * count + cSTATICTOP;
                PasswordText.Top = TOB + jump * count;
            }
            else
            {
                lblPassword.Visible = false;
                PasswordText.Visible = false;
                // The box is cleared even when hidden, so the required-field check and the query
                // string see an empty password.
                PasswordText.Text = "";
                lblPassword.Top = TOB + jump * count + cSTATICTOP;
                PasswordText.Top = TOB + jump * count;
            }
            count++;

            // The e-mail row is hidden here, so its check in btnGetExams_Click is skipped and it
            // is left out of the query string.
            EmailDomainLabel.Visible = false;
            EmailLabel.Visible = false;
            EmailText.Visible = false;


            //Buttons
            btnCancel.Top = TOB + jump * count; 
            btnSkip.Top = TOB + jump * count;
            btnGetExams.Top = TOB + jump * count;
            this.Height = 64 + jump * count;
            this.Height = 64;

            // The flag is set to false just before it is read, so the else branch runs: Skip is
            // hidden and Get Exams moves into its place.
            Models.SessionSettings.SchoolSettings.DownloadExamAllowSkip = false;
            if (Models.SessionSettings.SchoolSettings.DownloadExamAllowSkip)
            {
                btnSkip.Enabled = true;
            }
            else
            {
                btnSkip.Visible = false;
                btnGetExams.Location = btnSkip.Location;
            }

            
            // The designer creates both combo boxes hidden and this method leaves them that way,
            // so focus falls through to the first visible field.
            if (SelectExamType.Visible)
            {
                SelectExamType.Focus();
            }
            else if (SelectSemester.Visible)
            {
                SelectSemester.Focus();
            }
            else
            {
                UsernameText.Focus();
            }
            
        }

        public void SetUsernameFocus()
        {
            UsernameText.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {            
            exited = true;
            Canceled = true;
            this.Visible = false;
        }

        /// <summary>
        /// Fields are checked in screen order: exam type, semester, username, password, e-mail. The
        /// first empty visible field shows a message, re-enables the button and returns before any
        /// network call.
        /// </summary>
        private void btnGetExams_Click(object sender, EventArgs e)
        {
            btnGetExams.Enabled = false;
            lblError.Visible = false;
            if(SelectExamType.Visible)
            {
                // SelectedIndex is tested first so that SelectedItem is never dereferenced when
                // nothing is selected.
                if(SelectExamType.SelectedIndex < 0 || SelectExamType.SelectedItem.ToString().Length < 1)
                {
                    MessageBox.Show("You must select a " + SelectExamTypeLabel.Text);
                    btnGetExams.Enabled = true;
                    return;
                }
            }

            if(SelectSemester.Visible)
            {
                if (SelectSemester.SelectedIndex < 0 ||  SelectSemester.SelectedItem.ToString().Length < 1)
                {
                    MessageBox.Show("You must select a " + SelectSemesterLabel.Text);
                    btnGetExams.Enabled = true;
                    return;
                }
            }

            if (UsernameText.Visible)
            {
                if (UsernameText.Text.Length < 1)
                {
                    MessageBox.Show("You must enter a " + lblUsername.Text);
                    btnGetExams.Enabled = true;
                    return;
                }
            }

            if (PasswordText.Visible)
            {
                if (PasswordText.Text.Length < 1)
                {
                    MessageBox.Show("You must enter a " + lblPassword.Text);
                    btnGetExams.Enabled = true;
                    return;
                }
            }

            if (EmailText.Visible)
            {
                if (EmailText.Text.Length < 1)
                {
                    MessageBox.Show("You must enter a " + EmailLabel.Text);
                    btnGetExams.Enabled = true;
                    return;
                }
            }

            if (SessionSettings.AppSettings.IsApi)
            {
                var activation = new Activation();
                // Username and password are trimmed before sending, but TempStudentID later stores
                // the untrimmed username.
                activation.Username = UsernameText.Text.Trim();

                if (Models.SessionSettings.SchoolSettings.RequireExamDownloadPassword)
                {
                    activation.Password = PasswordText.Text.Trim();
                }
                activation.SchoolCode = Models.SessionSettings.AppSettings.SchoolCode;

                // The reply must be a JSON array of RemoteExam; a null or empty list falls to the
                // no-exams branch below.
                var response = ApiService.ApiPost(SessionSettings.AppSettings.APIUrl + "/api/software/download/exams",
                                                          JsonConvert.SerializeObject(activation));
                var examList = JsonConvert.DeserializeObject<List<RemoteExam>>(response);
                var service = new ExamSettingService();
                // The saved local list lets exams already on disk be matched without downloading
                // their files again.
                List<RemoteExam> existingExamList = service.OpenExamListFile();
                
                if (examList != null && examList.Count > 0)
                {
                    foreach (var exam in examList)
                    {
                        if (!string.IsNullOrEmpty(exam.ExamFile))
                        {
                            // A matching exam id, version and pass code means the local file is
                            // still current, so its stored file name is reused in place of the
                            // server value.
                            if (existingExamList.Any(x => x.ExamId == exam.ExamId
                                          && x.ExamVersion == exam.ExamVersion
                                          && x.PassCode == exam.PassCode))
                            {
                                exam.ExamFile = existingExamList.Find(x => x.ExamId == exam.ExamId
                                          && x.ExamVersion == exam.ExamVersion).ExamFile;
                            }
                            else
                            {
                                // Only the fields that the file endpoint needs are copied before
                                // posting, and ExamFile is then replaced with the local file name
                                // that DownloadPDF returns.
                                var examDetail = new RemoteExam();
                                examDetail.ExamFile = exam.ExamFile;
                                examDetail.UserId = exam.UserId;
                                examDetail.ExamId = exam.ExamId;
                                examDetail.PassCode = exam.PassCode;

                                exam.ExamFile = DownloadPDF(examDetail);

                            }
                        }

                        if (exam.MultipleChoice != null && !string.IsNullOrEmpty(exam.MultipleChoice.Trim()))
                        {
                            // The data is parsed in two steps: MultipleChoice holds JSON for a
                            // SoftwareMChoiceStudent, whose own MultipleChoice property is itself
                            // JSON for the question list.
                            exam.StudentMultipleChoice = JsonConvert.DeserializeObject<SoftwareMChoiceStudent>(exam.MultipleChoice);
                            exam.MultipleChoiceQuestions = JsonConvert.DeserializeObject<List<MultipleChoiceQuestion>>(exam.StudentMultipleChoice.MultipleChoice);
                        }
                    }

                    // The whole server list, now carrying local file names, replaces the saved
                    // list before the session's AvailableExams is set.
                    service.SaveExamListFile(examList);

                    Models.SessionSettings.AvailableExams = examList;
                    GlobalApplicationSettings.TempStudentID = UsernameText.Text;
                    exited = true;
                    Visible = false;
                }
                else
                {
                    btnGetExams.Enabled = true;
                    lblError.Visible = true;
                    // The wider message is used only when a password was asked for, since bad
                    // credentials then also lead to an empty list.
                    if (PasswordText.Visible)
                        noExamsLabel.Text = "No new exams available or incorrect username/password";
                    noExamsLabel.Visible = true;
                }
            }
            else
            {
                // Parameters are joined by "&" using count; password is always added. For example,
                // username "ab c" with no other rows gives "?username=ab%20c&password=..."
                String args = "?";
                int count = 0;

                if (UsernameText.Visible)
                {
                    count++;
                    args += "username=" + Uri.EscapeDataString(UsernameText.Text.Trim());
                }

                if (count > 0)
                {
                    args += "&";
                    count++;
                }

                if (encryptedPassword)
                {
                    System.Text.Encoding encoder = System.Text.Encoding.Default;

                    // Compute the key and IV.
                    byte[] key = encoder.GetBytes("ENCRYPTION_KEY_PLACEHOLDER_32CHR");
                    byte[] IV = encoder.GetBytes("IV_PLACEHOLDER16");


                    // The password is encrypted with the fixed key and IV, then Base64-encoded and
                    // URL-escaped so characters such as '+' and '/' survive in the query.
                    args += "password=" + Uri.EscapeDataString(EncryptString(PasswordText.Text.Trim(), key, IV));
                }
                else
                {
                    args += "password=" + Uri.EscapeDataString(PasswordText.Text.Trim());
                }

                if (EmailText.Visible)
                {
                    if (count > 0)
                    {
                        args += "&";
                        count++;
                    }
                    // The e-mail is sent as the escaped local part followed directly by the
                    // escaped domain label text.
                    args += "email=" + Uri.EscapeDataString(EmailText.Text.Trim()) + Uri.EscapeDataString(EmailDomainLabel.Text.Trim());
                }

                if (SelectSemester.Visible)
                {
                    if (count > 0)
                    {
                        args += "&";
                        count++;
                    }
                    // SelectedItem must be a SemesterInformation; its ID is also kept globally for
                    // later use.
                    SemesterInformation temp = ((SemesterInformation)SelectSemester.SelectedItem);
                    args += "semester=" + Uri.EscapeDataString(temp.ID);
                    GlobalApplicationSettings.gSemesterID = temp.ID.ToString();

                }

                if (SelectExamType.Visible)
                {
                    if (count > 0)
                    {
                        args += "&";
                        count++;
                    }
                    ExamTypeInformation temp = ((ExamTypeInformation)SelectExamType.SelectedItem);
                    args += "examType=" + Uri.EscapeDataString(temp.ID);
                    GlobalApplicationSettings.gTypeOfExam = temp.ID.ToString();
                }


                NetworkTools netTools = new NetworkTools();
                // The school's own Username and Password settings are passed separately to
                // DownloadExams, apart from the student credentials in args.
                if (LoadFileToList(netTools.DownloadExams(Models.SessionSettings.SchoolSettings.DownloadExamsURL + args, Models.SessionSettings.SchoolSettings.Username, Models.SessionSettings.SchoolSettings.Password)))
                {
                    WindowsRegistry oApp = new WindowsRegistry();
                    // After a successful load, the student's username is stored under the current
                    // user's registry hive.
                    oApp.WriteStringRegistry(Registry.CurrentUser, "Software\\VeltaDor Data\\Exams", "user", UsernameText.Text, true); 

                    GlobalApplicationSettings.TempStudentID = UsernameText.Text;
                    exited = true;
                    Visible = false;
                }
                else
                {
                    btnGetExams.Enabled = true;
                    lblError.Visible = true;
                    noExamsLabel.Visible = true;
                }
            }
            // Runs after either branch, so the button ends up enabled again on every path that
            // reaches here.
            btnGetExams.Enabled = true;
        }

        /// <summary>
        /// Posts the exam details to the file endpoint and writes the reply encrypted under a
        /// random name in the Exams folder. The key joins the trimmed PassCode, the UserId and a
        /// fixed 32-character string. Only the bare file name is returned, and callers keep it in
        /// ExamFile.
        /// </summary>
        private string DownloadPDF(RemoteExam exam)
        {
            var contents = ApiService.ApiPost(SessionSettings.AppSettings.APIUrl + "/api/software/download/exam/file",
                                                     JsonConvert.SerializeObject(exam));

            var passCode = exam.PassCode.Trim() + exam.UserId.ToString() + "EXAM_FILE_SALT_PLACEHOLDER_32CHR".Substring(0, 32);
            var encryption = new EncryptionLogic(passCode);

            var filename = Path.GetRandomFileName();

            encryption.EncryptTextToFile(contents, pFilesPaths.EBBAppPath + "Exams\\\\" + filename);

            return filename;
        }

        /// <summary>
        /// Returns false if the reply lacks the "&amp;&amp;&amp;" separator or if splitting or
        /// saving throws. It returns true even when no record passes the filter, in which case
        /// nothing is written.
        /// </summary>
        private bool LoadFileToList(string webResponse)
        {
            //seperate all lines
            List<String> FilteredOutput = new List<String>();

            if (webResponse.Contains("&&&"))
            {
                try
                {
                    string[] records = Regex.Split(webResponse, "&&&");

                    //keep only the records that hold more than four commas
                    for (int i = 0; i < records.Length; i++)
                    {
                        // A record is kept only with five or more commas: "a,b,c,d,e,f" has five
                        // and is kept, while "a,b,c,d,e" has four and is dropped.
                        if (records[i].Count(f => f == ',') > 4)
                        {
                            FilteredOutput.Add(records[i]);
                        }
                    }

                    //encrypt and save the exams to file
                    if (FilteredOutput.Count > 0)
                    {

                        //build list into string to save
                        string temp = "";
                        foreach (String line in FilteredOutput)
                        {
                            // Each kept record is rejoined with a trailing "&&&", so the saved
                            // text uses the same separators as the reply.
                            temp += line + "&&&";
                        }

                        //save it in an encrypted file
                        File.Delete(pFilesPaths.EBBAppPath + pFilesPaths.EncrpytedExamsFile);
                        // The old file is deleted first, and the new one is encrypted with "E1"
                        // prefixed to the school's DecryptKey.
                        EncryptionLogic oEncryption = new EncryptionLogic("E1" + Models.SessionSettings.SchoolSettings.DecryptKey);
                        oEncryption.EncryptTextToFile(temp, pFilesPaths.EBBAppPath + pFilesPaths.EncrpytedExamsFile);
                    }
                    return true;
                }
                catch { return false; }
            }
            else { return false; }



        }

        /// <summary>
        /// Sets exited but not Canceled, so the host sees a skip as a finish with no download.
        /// </summary>
        private void btnSkip_Click(object sender, EventArgs e)
        {
            exited = true;
            this.Visible = false;
        }

        /// <summary>
        /// AES-compatible CBC encryption with zero padding. The cleartext is written through a
        /// StreamWriter, which uses UTF-8 by default, and the ciphertext is returned as Base64.
        /// Zero padding cannot tell trailing zero bytes apart from padding when the receiver
        /// decrypts.
        /// </summary>
        public string EncryptString(string cleartext, byte[] key, byte[] IV)
        {
            string encryptedString;
            RijndaelManaged rijndaelCipher = new RijndaelManaged();
            rijndaelCipher.Mode = CipherMode.CBC;
            rijndaelCipher.Padding = PaddingMode.Zeros;

            using (var msEncrypt = new MemoryStream())
            {
                using (var encryptor = rijndaelCipher.CreateEncryptor(key, IV))
                {
                    using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {

                        using (var swEncrypt = new StreamWriter(csEncrypt))
                        {
                            //Write all data to the stream.
                            swEncrypt.Write(cleartext);
                        }
                    }
                }
                // The buffer is read only after the writer and CryptoStream are disposed, because
                // disposing them flushes the final padded block.
                encryptedString = Convert.ToBase64String(msEncrypt.ToArray());
            }
            rijndaelCipher.Clear();

            return encryptedString;
        }
    }
}
