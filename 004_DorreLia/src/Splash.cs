using System.Drawing;
using System.Windows.Forms;

namespace DorreLia
{
    /// <summary>
    /// The window shown while start-up runs.
    /// </summary>
    public static class Splash
    {
        private static Form splashForm;

        public static void ShowSplash()
        {
            // HideSplash closes the form last shown here.
            splashForm = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                Size = new Size(360, 120),
                BackColor = Color.White,
                ShowInTaskbar = false,
                TopMost = true
            };
            splashForm.Controls.Add(new Label
            {
                Text = "DorreLia\r\nStarting, please wait...",
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font(FontFamily.GenericSansSerif, 12f)
            });
            splashForm.Show();
            // No message loop runs yet, so pending messages are handled and the form repainted
            // now; otherwise it stays blank while start-up holds the thread.
            Application.DoEvents();
            splashForm.Refresh();
        }

        public static void HideSplash()
        {
            if (splashForm != null)
            {
                splashForm.Close();
                // Cleared so a second HideSplash does nothing.
                splashForm = null;
            }
        }
    }
}
