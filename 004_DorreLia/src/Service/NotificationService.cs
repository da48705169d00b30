/*
 * Shows modal Windows Forms message boxes, which block the calling thread until the user closes
 * them.
 */
using System.Windows.Forms;
using DorreLia.Utilities;

namespace DorreLia.Service
{
    public static class NotificationService
    {
        public static void Notify(string title, string message)
        {
            MessageBox.Show(message, title);
        }

        /// <summary>
        /// The box shows Yes and No buttons, and only Yes returns true.
        /// </summary>
        public static bool NotifyOkCancel(string title, string message)
        {
            var result = MessageBox.Show(message, title, MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {

                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
