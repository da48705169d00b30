using Foundation;

namespace DorreLia
{
    [Register("ActivationController")]
    partial class ActivationController
    {
        [Outlet]
        AppKit.NSButton Activate_Button { get; set; }

        [Outlet]
        AppKit.NSTextField ActivateCodeText { get; set; }

        [Outlet]
        AppKit.NSTextField ActivationCodeLabel { get; set; }

        [Outlet]
        AppKit.NSTextField ActivationNotice { get; set; }

        [Outlet]
        AppKit.NSButton Close_Button { get; set; }

        [Outlet]
        AppKit.NSButton SchoolSettingsButton { get; set; }

        [Outlet]
        AppKit.NSTextField StatusNotice { get; set; }

        [Action("Activate:")]
        partial void Activate(Foundation.NSObject sender);

        [Action("Close:")]
        partial void Close(Foundation.NSObject sender);

        [Action("SchoolSettings_Action:")]
        partial void SchoolSettings_Action(Foundation.NSObject sender);

        void ReleaseDesignerOutlets()
        {
            if (Activate_Button != null)
            {
                Activate_Button.Dispose();
                Activate_Button = null;
            }

            if (ActivateCodeText != null)
            {
                ActivateCodeText.Dispose();
                ActivateCodeText = null;
            }

            if (ActivationCodeLabel != null)
            {
                ActivationCodeLabel.Dispose();
                ActivationCodeLabel = null;
            }

            if (ActivationNotice != null)
            {
                ActivationNotice.Dispose();
                ActivationNotice = null;
            }

            if (SchoolSettingsButton != null)
            {
                SchoolSettingsButton.Dispose();
                SchoolSettingsButton = null;
            }

            if (StatusNotice != null)
            {
                StatusNotice.Dispose();
                StatusNotice = null;
            }

            if (Close_Button != null)
            {
                Close_Button.Dispose();
                Close_Button = null;
            }
        }
    }
}
