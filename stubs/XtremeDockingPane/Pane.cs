// Stand-in for the docking-pane ActiveX pane object, its icon collection and image states, as
// 005's interop file names them. Declarations only for now.
namespace XtremeDockingPane
{
    public interface Pane : IPane { }

    public interface ImageManagerIcons : IImageManagerIcons { }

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
