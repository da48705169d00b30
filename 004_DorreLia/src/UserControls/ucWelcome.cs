/*
 * Runs the welcome screen and decides how the user may leave it. StartControl first sets
 * isActivated and which buttons show, from API mode and initialization success. It then loads the
 * intro text: an RTF file beside the executable, HTML from the school settings into the browser
 * control, or a status message. Last, it shows the expiration date and version; CheckDate, which
 * reads isActivated, can still hide Continue afterwards. Continue and Code both set exited and
 * hide the control and differ only in GoToActivation, while Exit sets exited and calls the
 * shutdown delegate instead. CorrectSizing lays everything out from the control's width and the
 * DPI setting.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Drawing;



using System.IO;
using System.Windows.Forms;
using DorreLia.Models;
using DorreLia.Service;

namespace DorreLia.UserControls
{
    
    public partial class ucWelcome : UserControl
    {
    /// <summary>
    /// Called by Exit with the single argument false, so it must be assigned before that button can
    /// be clicked.
    /// </summary>
    public Delegate ucEBBShutdownRequest;
    
    public bool Canceled;

    /// <summary>
    /// Cleared by StartControl and set by each of the three buttons, so it tells a caller whether
    /// the user left this screen.
    /// </summary>
    public bool exited = false;

    /// <summary>
    /// True only after Code; Continue clears it and Exit leaves it unchanged.
    /// </summary>
    public bool GoToActivation = false;

    /// <summary>
    /// Only StartControl's API branch sets this false, so outside API mode it stays true and the
    /// welcome file is always loaded.
    /// </summary>
    private bool isActivated = true;

        public ucWelcome()
        {
            InitializeComponent();
        }

        public void CorrectSizing()
        {
            // Height is 4.3 × (DPISettings + 4), truncated to an int: a setting of 96 gives 430
            // px; the width leaves a 10 px margin on each side.
            rtfWelcomeText.Size = new System.Drawing.Size(this.Width - 20, (int)(4.3M * (decimal)(SessionSettings.DPISettings + 4)));
            rtfWelcomeText.Location = new System.Drawing.Point(10, 5);
            // The browser exactly covers the rich text box, so whichever one is visible fills the
            // same area.
            WebBrowserDisplay.Size = rtfWelcomeText.Size;
            WebBrowserDisplay.Location = rtfWelcomeText.Location;

            lblVersion.Location = new System.Drawing.Point(5, rtfWelcomeText.Top + rtfWelcomeText.Height + 10);

            // Centred horizontally: width 564 and a 75 px button give 282 − 37 = 245.
            cmdOKButton.Location = new System.Drawing.Point(Convert.ToInt32(this.Width * .50) - (cmdOKButton.Width / 2), lblVersion.Top + lblVersion.Height + 20);
            cmdExit.Location = new System.Drawing.Point(Convert.ToInt32(this.Width * .50) - (cmdExit.Width / 2), lblVersion.Top + lblVersion.Height + 15);

            // Pinned to the bottom-right corner, 5 px from the right edge and 30 px from the
            // bottom.
            lbldaysleft.Location = new System.Drawing.Point(this.Width - lbldaysleft.Width - 5, this.Height - lbldaysleft.Height - 30);
            lbldaysleft.BringToFront();

            codebutton.Left = this.Width - (codebutton.Width + 20);
            codebutton.Top = rtfWelcomeText.Top + rtfWelcomeText.Height + 15;
            codebutton.BringToFront();
        }

        public void StartControl()
        {
            if (SystemInformation.HighContrast)
            {
                this.BackColor = System.Drawing.SystemColors.Window;
                this.ForeColor = System.Drawing.SystemColors.WindowText;

            }
            else
            {
                rtfWelcomeText.BackColor = Color.White;
            }

            //If the exam is from an API allow the generation of an activation code
            if (SessionSettings.AppSettings.IsApi)
            {
                codebutton.Enabled = true;
                codebutton.Visible = true;
                // A failed initialization hides Continue and shows Exit; Code remains the way
                // forward.
                if (GlobalApplicationSettings.InitializationSuccess == false)
                {
                    
                    // If activated but not initialized, no notification appears;
                    // LoadNoSchoolSettings explains instead.
                    if (SessionSettings.AppSettings.IsActivated == false)
                    {
                        NotificationService.Notify("School's Settings", "EBB is not activated.  Click 'Code' to activate EBB.");
                    }

                    isActivated = false;
                    cmdOKButton.Visible = false;
                    cmdExit.Visible = true;
                }
                else
                {
                    isActivated = true;
                    cmdOKButton.Visible = true;
                    cmdExit.Visible = false;
                }
            }

            exited = false;

            // Must run after isActivated is assigned above, because it picks its branch from that
            // flag.
            LoadIntroText();

            // CheckDate can hide Continue and show Exit, overriding the choices made above; "d" is
            // the current culture's short date.
            lbldaysleft.Text = "Expires on: " + CheckDate().ToString("d");
            lblVersion.Text = "Version " + SessionSettings.AppSettings.PCEBBVersion + " - " + SessionSettings.SchoolSettings.SchoolName;
            cmdOKButton.Focus();
        }

        private void LoadIntroText()
        {
            // A failed activation takes priority over API mode.
            if (isActivated == false)
            {
                LoadNoSchoolSettings();
            }
            else if (SessionSettings.AppSettings.IsApi == true)
            {
                LoadWelcomeApi();
                codebutton.Visible = true;
                
            }
            else
            {
                LoadWelcomeFile(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\" + "Welcome.rtf");
                codebutton.Visible = false;
            }
        }

        public System.DateTime CheckDate()
        {
            System.DateTime d = System.DateTime.Now;
            System.DateTime j = SessionSettings.SchoolSettings.ExpirationDate;
            // Full date-time values are compared, so an expiration stored with a midnight time
            // already counts as past during that day.
            if (System.DateTime.Compare(j, d) < 0)
            {
                //the current date is greater then the expiration date
                cmdOKButton.Visible = false;
                // An unactivated session gets only the button swap and no message box.
                if (isActivated == true)
                {
                    MessageBox.Show("You have reached this semester's expiration contact your school administrators for an update.", "DorreLia", MessageBoxButtons.OK);
                }

                cmdExit.Visible = true;
            }

            return j;
        }

        private void LoadWelcomeFile(string fileToLoad)
        {
            rtfWelcomeText.BorderStyle = BorderStyle.None;
            rtfWelcomeText.ReadOnly = true;

            rtfWelcomeText.LoadFile(fileToLoad);

            // Selecting all text applies the font to the whole document; setting the length to
            // zero then removes the visible selection.
            rtfWelcomeText.SelectAll();
            rtfWelcomeText.SelectionFont = new System.Drawing.Font("Microsoft Sans Serf", 8.5f);
            rtfWelcomeText.SelectionLength = 0;
        }

        private void LoadWelcomeApi()
        {
            rtfWelcomeText.Visible = false;
            WebBrowserDisplay.Visible = true;
            // HTML from the school settings is shown in the browser, whose navigation is disabled
            // at design time.
            WebBrowserDisplay.DocumentText = SessionSettings.SchoolSettings.WelcomeText;
            rtfWelcomeText.SelectionLength = 0;
        }

        private void LoadNoSchoolSettings()
        {
            rtfWelcomeText.BorderStyle = BorderStyle.None;
            rtfWelcomeText.ReadOnly = true;    
            
            if (SessionSettings.AppSettings.IsActivated == true)
            {
                rtfWelcomeText.Text = "DorreLia is activated, but unable to read the school settings.  Click 'Code' and then the 'School Setttings' button to try to downlaod your school's settings.";
            }
            else
            {
                rtfWelcomeText.Text = "DorreLia is NOT activated.";
            }
            rtfWelcomeText.SelectAll();
            rtfWelcomeText.SelectionFont = new System.Drawing.Font("Microsoft Sans Serf", 12f);
            rtfWelcomeText.SelectionLength = 0;
        }

        private void cmdExit_Click_1(object sender, System.EventArgs e)
        {
            exited = true;
            // The control does not hide itself here; only the delegate acts.
            ucEBBShutdownRequest.DynamicInvoke(false);
        }

        private void cmdOKButton_Click_1(object sender, System.EventArgs e)
        {
            GoToActivation = false;
            exited = true;
            this.Visible = false;
        }

        private void Codebutton_Click(object sender, EventArgs e)
        {
            // Sets the flag for any later LoadIntroText call, though StartControl recomputes it in
            // API mode.
            isActivated = true;
            GoToActivation = true;
            exited = true;
                this.Visible = false;
        }

        /// <summary>
        /// Has no body, so showing or hiding the control triggers nothing here.
        /// </summary>
        private void ucWelcome_VisibleChanged(object sender, EventArgs e)
        {
        }
}
}
