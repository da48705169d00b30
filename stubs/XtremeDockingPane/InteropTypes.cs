// Stand-in for the docking-pane ActiveX type-library declarations that 005's interop file
// names but nobody ships: the objects its members take or return, and its missing enums.
// Declarations only; no COM object exists here.
namespace XtremeDockingPane
{
    public interface PropExchange { }
    public interface PaneContainer : IPaneContainer { }
    public interface ImageManagerIcon { }

    public enum XTPColorManagerColor { }
    public enum XTPCurrentSystemTheme { }
    public enum XTPTabColorStyle { }
    public enum XTPToolTipIcon { }
}
