// Stand-in for the generated AxHost side of the toolbar ActiveX that 001 names but does not
// hold: the backstage separator's event sink and the print preview wrapper's events.
using System;

namespace AxXtremeCommandBars
{
    /// <summary>
    /// Event sink of AxBackstageSeparator; hands the control's ReCreated on to the wrapper.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxBackstageSeparatorEventMulticaster : XtremeCommandBars._DBackstageSeparatorEvents
    {
        private AxBackstageSeparator parent;

        public AxBackstageSeparatorEventMulticaster(AxBackstageSeparator parent)
        {
            this.parent = parent;
        }

        public virtual void ReCreated()
        {
            parent.RaiseOnReCreated(parent, new EventArgs());
        }
    }

    /// <summary>
    /// Print preview wrapper: raises the events AxPrintPreviewEventMulticaster hands on.
    /// </summary>
    public class AxPrintPreview
    {
        public event EventHandler CloseClick;
        public event EventHandler PrintClick;
        public event EventHandler ReCreated;

        internal void RaiseOnCloseClick(object sender, EventArgs e) { CloseClick?.Invoke(sender, e); }
        internal void RaiseOnPrintClick(object sender, EventArgs e) { PrintClick?.Invoke(sender, e); }
        internal void RaiseOnReCreated(object sender, EventArgs e) { ReCreated?.Invoke(sender, e); }
    }
}
