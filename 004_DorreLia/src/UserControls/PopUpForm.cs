using System;
using System.Drawing;
using System.Windows.Forms;

namespace DorreLia.UserControls
{
    /// <summary>
    /// Pop-up window that hosts an input control. Type 1 asks for the course id (ucInputCourseID);
    /// the window hides itself when the control does, with Canceled and inputCourse copied from it.
    /// </summary>
    public class PopUpForm : Form
    {
        public bool Canceled = true;
        public string inputCourse;
        private readonly ucInputCourseID inputCourseID;

        public PopUpForm(int popUpType, int dpiSettings)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ControlBox = false;

            inputCourseID = new ucInputCourseID();
            ClientSize = new Size(inputCourseID.Width, inputCourseID.Height);
            Controls.Add(inputCourseID);
            inputCourseID.VisibleChanged += new EventHandler(InputVisibleChanged);
            inputCourseID.Start();
            Text = inputCourseID.Text;
        }

        private void InputVisibleChanged(object sender, EventArgs e)
        {
            if (!inputCourseID.Visible)
            {
                Canceled = inputCourseID.Canceled;
                inputCourse = inputCourseID.inputCourseID;
                Visible = false;
            }
        }
    }
}
