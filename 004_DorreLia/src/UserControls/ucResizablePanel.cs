namespace DorreLia.UserControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A class to add resizable controls to the 
    /// dynamic panel
    /// </summary>
    public partial class ucResizablePanel : UserControl
    {
        /// <summary>
        /// True from a left press until release or the pointer leaving. While true, mouse moves set
        /// the width.
        /// </summary>
        private bool isResizeMode = false;

        public ucResizablePanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Function to determine if the control can be resized
        /// </summary>
        private void ucResizablePanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isResizeMode = true;
                // Cursor.Current lasts only until the next mouse message, so it is set again on
                // move, hover and enter.
                Cursor.Current = Cursors.VSplit;
            }
        }

        /// <summary>
        /// A function to resize the control
        /// </summary>
        private void ucResizablePanel_MouseMove(object sender, MouseEventArgs e)
        {
            // The width follows the pointer's client X, so the left edge stays put and, for
            // example, X = 300 gives Width 300.
            if(this.isResizeMode) 
            {
                //Implement the size change in the x direction only
                this.Size = new Size(e.X, this.Height);
                Cursor.Current = Cursors.VSplit;
            }
        }

        /// <summary>
        /// A function to end resizing the control
        /// </summary>
        private void ucResizablePanel_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isResizeMode = false;
            }
        }

        /// <summary>
        /// Raised on every resize and on every visibility change, so subscribers re-lay out when
        /// the panel is shown too.
        /// </summary>
        public event EventHandler ResizeControl;
        private void ucResizablePanel_Resize(object sender, EventArgs e)
        {
            ControlResized();
        }
        private void ControlResized()
        {
            System.EventArgs e = new System.EventArgs();
            ResizeControl?.Invoke(this, e);
        }

        private void ucResizablePanel_VisibleChanged(object sender, EventArgs e)
        {
            ControlResized();
        }

        private void ucResizablePanel_MouseLeave(object sender, EventArgs e)
        {
            // Leaving ends resize mode even while the button is still held.
            isResizeMode = false;

            Cursor.Current = Cursors.Default;
        }

        private void ucResizablePanel_MouseHover(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.VSplit;
        }

        private void ucResizablePanel_MouseEnter(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.VSplit;
        }
    }
}
