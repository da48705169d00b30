// Stand-in for the docking-pane ActiveX's AxHost wrapper AxDockingPane, its event arguments and
// delegates. ActiveX cannot run under Mono, so this is a plain WinForms panel docked at the left
// holding the panes as tabs of one tab control. A pane's first ShowPane or tab selection raises
// AttachPaneEvent (the program then gives the pane a window handle to show); selecting a tab
// raises Action.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using XtremeDockingPane;

namespace AxXtremeDockingPane
{
    public class AxDockingPane : Panel, ISupportInitialize
    {
        private readonly List<Pane> panes = new List<Pane>();
        private bool creatingPane;

        public AxDockingPane()
        {
            Dock = DockStyle.Left;
            Tabs.ImageList = new ImageList();
            Tabs.SelectedIndexChanged += Tabs_SelectedIndexChanged;
            Controls.Add(Tabs);
            Icons = new PaneIcons(Tabs.ImageList);
        }

        public event _DDockingPaneEvents_AttachPaneEventHandler AttachPaneEvent;
        public event _DDockingPaneEvents_ActionEventHandler Action;

        internal TabControl Tabs { get; } = new TabControl { Dock = DockStyle.Fill };

        /// <summary>
        /// The saved ActiveX state; there is nothing to restore from it here.
        /// </summary>
        public AxHost.State OcxState { get; set; }

        public DockingPaneManagerOptions Options { get; } = new DockingPaneManagerOptions();
        public PaneIcons Icons { get; }
        public TabPaintManager TabPaintManager { get; } = new TabPaintManager();
        public XtremeDockingPane.VisualTheme VisualTheme { get; set; }

        /// <summary>
        /// Ignored: anchoring would undo the docking at the left.
        /// </summary>
        public new AnchorStyles Anchor
        {
            get { return base.Anchor; }
            set { }
        }

        /// <summary>
        /// Adds the pane as a tab; the panes are as wide as the widest. Direction and neighbour
        /// are not looked at: every pane docks at the left.
        /// </summary>
        public Pane CreatePane(int id, int width, int height, DockingDirection direction, Pane neighbour)
        {
            Pane pane = new Pane(this, id);
            panes.Add(pane);
            creatingPane = true;
            Tabs.TabPages.Add(pane.Page);
            creatingPane = false;
            Width = Math.Max(Width, width);
            return pane;
        }

        /// <summary>
        /// The pane with this id, closed or not; null when there is none.
        /// </summary>
        public Pane FindPane(int id)
        {
            return panes.Find(pane => pane.Id == id);
        }

        /// <summary>
        /// Selects the pane's tab and, if the pane has not been attached, raises AttachPaneEvent
        /// while the tab is shown (the selection does so, or the call below when the tab was
        /// already selected). A closed pane stays closed.
        /// </summary>
        public void ShowPane(int id)
        {
            Pane pane = FindPane(id);
            if (pane == null || pane.Closed)
                return;
            Tabs.SelectedTab = pane.Page;
            Attach(pane);
        }

        /// <summary>
        /// The part of the parent's client area right of the panes, as left, top, right and bottom.
        /// </summary>
        public void GetClientRect(out int left, out int top, out int right, out int bottom)
        {
            left = Bounds.Right;
            top = 0;
            right = Parent?.ClientSize.Width ?? 0;
            bottom = Parent?.ClientSize.Height ?? 0;
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        private void Attach(Pane pane)
        {
            if (pane.Attached)
                return;
            pane.Attached = true;
            AttachPaneEvent?.Invoke(this, new _DDockingPaneEvents_AttachPaneEvent(pane));
        }

        private void Tabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (creatingPane || !(Tabs.SelectedTab?.Tag is Pane pane))
                return;
            Attach(pane);
            Action?.Invoke(this, new _DDockingPaneEvents_ActionEvent(DockingPaneAction.PaneActionActivated, pane, null, false));
        }
    }

    public class _DDockingPaneEvents_AttachPaneEvent
    {
        public Pane item;

        public _DDockingPaneEvents_AttachPaneEvent(Pane item)
        {
            this.item = item;
        }
    }

    /// <summary>
    /// container is null (there are no container objects here); cancel is not acted on, as the
    /// action has already happened.
    /// </summary>
    public class _DDockingPaneEvents_ActionEvent
    {
        public DockingPaneAction action;
        public Pane pane;
        public PaneContainer container;
        public bool cancel;

        public _DDockingPaneEvents_ActionEvent(DockingPaneAction action, Pane pane, PaneContainer container, bool cancel)
        {
            this.action = action;
            this.pane = pane;
            this.container = container;
            this.cancel = cancel;
        }
    }

    public delegate void _DDockingPaneEvents_AttachPaneEventHandler(object sender, _DDockingPaneEvents_AttachPaneEvent e);

    public delegate void _DDockingPaneEvents_ActionEventHandler(object sender, _DDockingPaneEvents_ActionEvent e);
}
