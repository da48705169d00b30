// Stand-in for the toolbar ActiveX's AxHost wrappers AxCommandBars and AxImageManager, their event
// arguments and delegates. ActiveX cannot run under Mono, so these are plain WinForms controls:
// AxCommandBars is a panel docked at the top that holds the command bars (ToolStrips). Clicking a
// button or pressing a bound Ctrl key raises Execute with the control; the options' update timer
// raises UpdateEvent for every control.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using XtremeCommandBars;

namespace AxXtremeCommandBars
{
    public class AxCommandBars : Panel, ISupportInitialize, IMessageFilter
    {
        private const int WM_KEYDOWN = 0x100;
        private const int FCONTROL = 8;

        public AxCommandBars()
        {
            Dock = DockStyle.Top;
            ActiveMenuBar = Add("Menu Bar", XTPBarPosition.xtpBarTop);
            Options.UpdateTimer.Tick += UpdateTimer_Tick;
            Application.AddMessageFilter(this);
        }

        public event _DCommandBarsEvents_ExecuteEventHandler Execute;
        public event _DCommandBarsEvents_UpdateEventHandler UpdateEvent;
        public event EventHandler ResizeEvent;

        /// <summary>
        /// The saved ActiveX state; there is nothing to restore from it here.
        /// </summary>
        public AxHost.State OcxState { get; set; }

        public CommandBar ActiveMenuBar { get; }
        public CommandBarsOptions Options { get; } = new CommandBarsOptions();
        public KeyBindings KeyBindings { get; } = new KeyBindings();
        public ImageManagerIcons Icons { get; set; }
        public XTPVisualTheme VisualTheme { get; set; }

        /// <summary>
        /// Adds a bar below the bars already there; every position is the top here.
        /// </summary>
        public CommandBar Add(string Name, XTPBarPosition Position)
        {
            CommandBar bar = new CommandBar(Name);
            bar.ItemAdded += Bar_ItemAdded;
            Controls.Add(bar);
            Controls.SetChildIndex(bar, 0);
            return bar;
        }

        /// <summary>
        /// There are no popups or customisation dialogs here.
        /// </summary>
        public void ClosePopups()
        {
        }

        public void EnableCustomization(bool Enable)
        {
        }

        public void RecalcLayout()
        {
            PerformLayout();
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        private void Bar_ItemAdded(object sender, ToolStripItemEventArgs e)
        {
            if (e.Item is ToolStripButton)
                e.Item.Click += Button_Click;
        }

        private void Button_Click(object sender, EventArgs e)
        {
            if (((ToolStripItem)sender).Tag is CommandBarControl control && control.Enabled)
                Raise(() => Execute?.Invoke(this, new _DCommandBarsEvents_ExecuteEvent(control)));
        }

        /// <summary>
        /// Raises an event as the ActiveX control's COM event call does: an exception thrown by
        /// the program's handler comes back to the control as a failed call, and the control goes
        /// on.
        /// </summary>
        private static void Raise(Action raise)
        {
            try
            {
                raise();
            }
            catch (Exception)
            {
            }
        }

        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            foreach (CommandBar bar in Controls.OfType<CommandBar>())
            {
                foreach (CommandBarControl control in bar.Items.Cast<ToolStripItem>().Select(item => item.Tag).OfType<CommandBarControl>())
                    Raise(() => UpdateEvent?.Invoke(this, new _DCommandBarsEvents_UpdateEvent(control)));
            }
        }

        /// <summary>
        /// Key bindings: a Ctrl key down in this control's window whose character is bound raises
        /// Execute with the bar control of the bound Id, unless that control is disabled. The key
        /// is then used up, so the focused control does not handle it too.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN || (ModifierKeys & Keys.Control) == 0 || !Visible)
                return false;
            Control target = FromHandle(m.HWnd);
            if (target == null || TopLevelControl == null || target.TopLevelControl != TopLevelControl)
                return false;
            if (!KeyBindings.TryFind(FCONTROL, KeyCharacter((Keys)(int)m.WParam & Keys.KeyCode), out int id))
                return false;
            CommandBarControl control = Controls.OfType<CommandBar>().Select(bar => bar.FindControl(Type.Missing, id, Type.Missing, Type.Missing)).FirstOrDefault(found => found != null);
            if (control != null && control.Enabled)
                Raise(() => Execute?.Invoke(this, new _DCommandBarsEvents_ExecuteEvent(control)));
            return true;
        }

        /// <summary>
        /// The character a key types: letters and digits are their key code; the program also
        /// binds '+', '-' and '`'.
        /// </summary>
        private static int KeyCharacter(Keys key)
        {
            switch (key)
            {
                case Keys.Oemplus:
                case Keys.Add:
                    return '+';
                case Keys.OemMinus:
                case Keys.Subtract:
                    return '-';
                case Keys.Oemtilde:
                    return '`';
                default:
                    return (int)key;
            }
        }

        /// <summary>
        /// Lays the bars out again once they have their new width (Mono's ToolStrip keeps its
        /// old item layout otherwise).
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            foreach (CommandBar bar in Controls.OfType<CommandBar>())
                bar.PerformLayout();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            ResizeEvent?.Invoke(this, eventargs);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Application.RemoveMessageFilter(this);
                Options.UpdateTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The image manager holds the icons the command bars take. It is never shown.
    /// </summary>
    public class AxImageManager : Control, ISupportInitialize
    {
        public AxImageManager()
        {
            Visible = false;
        }

        public AxHost.State OcxState { get; set; }

        public ImageManagerIcons Icons { get; } = new ImageManagerIcons();

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class _DCommandBarsEvents_ExecuteEvent
    {
        public CommandBarControl control;

        public _DCommandBarsEvents_ExecuteEvent(CommandBarControl control)
        {
            this.control = control;
        }
    }

    public class _DCommandBarsEvents_UpdateEvent
    {
        public CommandBarControl control;

        public _DCommandBarsEvents_UpdateEvent(CommandBarControl control)
        {
            this.control = control;
        }
    }

    public delegate void _DCommandBarsEvents_ExecuteEventHandler(object sender, _DCommandBarsEvents_ExecuteEvent e);

    public delegate void _DCommandBarsEvents_UpdateEventHandler(object sender, _DCommandBarsEvents_UpdateEvent e);
}
