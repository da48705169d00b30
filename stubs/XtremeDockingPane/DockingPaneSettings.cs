// Stand-in for the docking-pane ActiveX's options, tab paint manager, pane icons, global settings
// and enums, as the program sets them on AxDockingPane. No COM object here: the icons fill the
// tab control's image list; the other values are only kept.
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace XtremeDockingPane
{
    public class DockingPaneManagerOptions
    {
        public bool ShowCaptionMaximizeButton { get; set; }
        public PaneOptions DefaultPaneOptions { get; set; }
        public bool ThemedFloatingFrames { get; set; }
        public bool LunaColors { get; set; }
    }

    public class TabPaintManager
    {
        public XTPTabPosition Position { get; set; }
        public XTPTabClientFrame ClientFrame { get; set; }
        public TabManagerMargin ClientMargin { get; } = new TabManagerMargin();
    }

    public class TabManagerMargin : ITabManagerMargin
    {
        /// <summary>
        /// The tabs keep the tab control's own margin.
        /// </summary>
        public void SetRect(int Left, int Top, int Right, int Bottom)
        {
        }
    }

    public class PaneIcons
    {
        private readonly ImageList images;

        internal PaneIcons(ImageList images)
        {
            this.images = images;
        }

        /// <summary>
        /// Cuts the bitmap at Path into as many icons side by side as Commands (an int array) has
        /// ids, each kept under its id. A missing file loads nothing.
        /// </summary>
        public void LoadBitmap(string Path, object Commands, XTPImageState imageState)
        {
            if (!File.Exists(Path))
                return;
            int[] ids = (int[])Commands;
            // Read through a stream: the program names the file with Windows separators, which
            // Mono maps for file streams (MONO_IOMAP) but not for GDI+'s own file loading.
            using (Stream file = File.OpenRead(Path))
            using (Bitmap strip = new Bitmap(file))
            {
                int width = strip.Width / ids.Length;
                for (int i = 0; i < ids.Length; i++)
                    images.Images.Add(ids[i].ToString(), strip.Clone(new Rectangle(i * width, 0, width, strip.Height), strip.PixelFormat));
            }
        }
    }

    /// <summary>
    /// The licence string is kept and never checked.
    /// </summary>
    public class DockingPaneGlobalSettingsClass
    {
        public string License { get; set; }
    }

    public enum VisualTheme
    {
        ThemeOffice2013 = 0,
    }

    public enum XTPTabPosition
    {
        xtpTabPositionTop = 0,
    }

    public enum XTPTabClientFrame
    {
        xtpTabFrameBorder = 0,
    }

    /// <summary>
    /// What an Action event reports.
    /// </summary>
    public enum DockingPaneAction
    {
        PaneActionActivated = 0,
    }
}
