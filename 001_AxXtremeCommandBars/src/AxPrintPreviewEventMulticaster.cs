namespace AxXtremeCommandBars
{
    /// <summary>
    /// With ClassInterfaceType.None, no class interface is generated, so COM sees only the
    /// implemented _DPrintPreviewEvents members.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxPrintPreviewEventMulticaster : XtremeCommandBars._DPrintPreviewEvents
    {
        /// <summary>
        /// Each handler reports events through this control, passing it as the sender.
        /// </summary>
        private AxPrintPreview parent;

        public AxPrintPreviewEventMulticaster(AxPrintPreview parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// The interface method takes no arguments, so the forwarded EventArgs carries no data.
        /// </summary>
        virtual public void CloseClick()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnCloseClick(parent, e);
        }

        virtual public void PrintClick()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnPrintClick(parent, e);
        }

        virtual public void ReCreated()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnReCreated(parent, e);
        }
    }
}
