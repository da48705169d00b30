// Stand-in for the docking-pane ActiveX pane object, its options and enums, its icon collection
// and image states, as 005's interop file and the program name them. No COM object here: a pane
// is a tab of the AxDockingPane stand-in, and the window handle it is given is shown in the tab.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XtremeDockingPane
{
    public class Pane : IPane
    {
        private readonly AxXtremeDockingPane.AxDockingPane manager;
        private string title;
        private int iconId;
        private int handle;
        private DockingPaneEnableOptions enabled = DockingPaneEnableOptions.DockingPaneEnabled;

        internal Pane(AxXtremeDockingPane.AxDockingPane manager, int id)
        {
            this.manager = manager;
            Id = id;
            Page = new TabPage { Tag = this };
        }

        internal int Id { get; }

        /// <summary>
        /// The tab that shows the pane; its Tag is this pane.
        /// </summary>
        internal TabPage Page { get; }

        /// <summary>
        /// Set once AttachPaneEvent has been raised for the pane.
        /// </summary>
        internal bool Attached { get; set; }

        /// <summary>
        /// A closed pane's tab is gone, and ShowPane does not bring it back.
        /// </summary>
        internal bool Closed { get; private set; }

        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                Page.Text = value;
            }
        }

        /// <summary>
        /// The tab shows the title.
        /// </summary>
        public string TabCaption
        {
            get { return Title; }
        }

        /// <summary>
        /// Panes here can neither float nor be closed by the user; the value is only kept.
        /// </summary>
        public PaneOptions Options { get; set; }

        /// <summary>
        /// The icon of the tab, one of the ids given to the manager's Icons.LoadBitmap.
        /// </summary>
        public int IconId
        {
            get { return iconId; }
            set
            {
                iconId = value;
                Page.ImageKey = value.ToString();
            }
        }

        public DockingPaneEnableOptions Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                Page.Enabled = value != DockingPaneEnableOptions.DockingPaneDisabled;
            }
        }

        /// <summary>
        /// The window shown in the pane: setting it shows that control filling the tab.
        /// </summary>
        public int Handle
        {
            get { return handle; }
            set { SetHandle(value); }
        }

        public void SetHandle(int hWnd)
        {
            handle = hWnd;
            Control control = Control.FromHandle(new IntPtr(hWnd));
            control.Dock = DockStyle.Fill;
            Page.Controls.Add(control);
        }

        /// <summary>
        /// All panes of a manager already share its one tab group.
        /// </summary>
        public void AttachTo(Pane Neighbour)
        {
        }

        public void Close()
        {
            Closed = true;
            manager.Tabs.TabPages.Remove(Page);
        }

        /// <summary>
        /// Hiding concerns auto-hidden panes, which do not exist here.
        /// </summary>
        void IPane.Hide()
        {
        }

        void IPane.Select()
        {
            manager.ShowPane(Id);
        }

        void IPane.GetClientRect(out int Left, out int Top, out int Right, out int Bottom)
        {
            Rectangle client = Page.ClientRectangle;
            Left = client.Left;
            Top = client.Top;
            Right = client.Right;
            Bottom = client.Bottom;
        }
    }

    public interface ImageManagerIcons : IImageManagerIcons { }

    public enum PaneOptions
    {
        PaneNoCloseable = 1,
        PaneNoFloatable = 2,
    }

    public enum DockingDirection
    {
        DockLeftOf = 0,
    }

    public enum DockingPaneEnableOptions
    {
        DockingPaneDisabled = 0,
        DockingPaneEnabled = 1,
    }

    // Values as in the toolbar library's XTPImageState (006).
    public enum XTPImageState
    {
        xtpImageNormal = 0,
        xtpImageDisabled = 1,
        xtpImageHot = 2,
        xtpImageChecked = 3,
        xtpImagePressed = 4,
    }
}
