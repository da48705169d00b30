using System;
using System.Runtime.InteropServices;

namespace DorreLia.Devices
{
    /// <summary>
    /// Hides and shows the Windows taskbar window.
    /// </summary>
    public class DisableWindowManagement
    {
        /// <summary>
        /// Shell_TrayWnd is the class of the main taskbar window; only that one is found.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string className, string windowText);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;

        public void DisableTaskBar()
        {
            // When no window is found the call fails and nothing changes; the result is not
            // checked.
            ShowWindow(FindWindow("Shell_TrayWnd", null), SW_HIDE);
        }

        public void EnableTaskBar()
        {
            ShowWindow(FindWindow("Shell_TrayWnd", null), SW_SHOW);
        }
    }
}
