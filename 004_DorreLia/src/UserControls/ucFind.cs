/*
 * Find panel that talks to its host through events: the Find button raises StartFind with the
 * typed text and the restart flag, each edit of the text raises WordChange, and hiding the panel
 * resets it and raises CloseFind. The host reports each search result back through FindStatus,
 * which sets the restart flag after a miss so that the next Find carries it. The case-sensitive
 * box writes straight to a shared application setting instead of travelling in the event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorreLia.Events;

namespace DorreLia.UserControls
{
    public partial class ucFind : UserControl
    {
        public delegate void FindClosing(object sender, EventArgs e);
        public delegate void FindStart(object sender, FindEvent e);
        public delegate void FindWordChange(object sender, EventArgs e);
        public event FindClosing CloseFind;
        public event FindStart StartFind;
        public event FindWordChange WordChange;

        /// <summary>
        /// Restart flag sent with each StartFind. FindStatus 2 and the Start at top box set it, and
        /// FindStatus 1 and clearFind clear it.
        /// </summary>
        bool restart = false;

        public ucFind()
        {
            InitializeComponent();
        }

        public int FindStatus
        {
            set
            {
                // Only 1 and 2 are handled; any other value leaves the label and the flag as they
                // are.
                switch(value)
                {
                    case 1: 
                        lblFindStatus.Text = "Status: Found";
                        restart = false;
                        lblRestart.Visible = false;
                        break;
                    case 2:
                        lblFindStatus.Text = "Status: Not Found.";
                        restart = true;
                        lblRestart.Visible = true;
                        break;
                }
            }
        }

        private void clearFind()
        {
            GlobalApplicationSettings.IsFind = false;
            // Unchecking the box also runs chkStartTop_CheckedChanged, which sets restart to false
            // again. The case-sensitive box is left as it was.
            restart = false; chkStartTop.Checked = false;
            findText.Text = ""; lblFindStatus.Text = "";
        
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            if (StartFind != null)
            {
                StartFind(sender, new FindEvent(findText.Text, restart));
            }
        }



        private void ucFind_VisibleChanged(object sender, EventArgs e)
        {
            if (SystemInformation.HighContrast)
            {
                BackColor = SystemColors.Window;
                ForeColor = SystemColors.WindowText;
            }
            
            
                if (!Visible)
                {
                    clearFind();
                    CloseFind(sender, e);
                }
                else
                {
                    findText.Focus();
                }
           
        }

        private void ucFind_Load(object sender, EventArgs e)
        {
            clearFind();
        }

        private void findText_TextChanged(object sender, EventArgs e)
        {
            WordChange(sender, e );
        }

        private void chkCaseSensitive_CheckedChanged(object sender, EventArgs e)
        {
            GlobalApplicationSettings.CaseSensitive = chkCaseSensitive.Checked;
        }

        private void chkStartTop_CheckedChanged(object sender, EventArgs e)
        {
            restart = chkStartTop.Checked;
        }

        
    }
}
