// Stand-in for the toolbar ActiveX type-library declarations that 006's interop files name but
// nobody ships: the interfaces its [ComImport] classes list as bases, the object types its
// members return or take, and its missing enums. Declarations only; no COM object exists here.
namespace XtremeCommandBars
{
    public interface CommandBarPopup { }
    public interface RibbonTab : IRibbonTab { }
    public interface RibbonGroup : IRibbonGroup { }
    public interface StatusBarPane { }
    public interface StatusBarSwitchPane : StatusBarPane { }
    public interface StatusBarSliderPane : StatusBarPane { }
    public interface StatusBarProgressPane : StatusBarPane { }
    public interface TabControlItem : ITabControlItem { }

    public interface ITabToolBar : System.Collections.IEnumerable { }
    public interface TabToolBar : ITabToolBar { }
    public interface ITabToolBarEvents { }
    public interface ITabToolBarEvents_Event { }

    public interface ITabWorkspace : System.Collections.IEnumerable { }
    public interface TabWorkspace : ITabWorkspace { }
    public interface ITabWorkspaceEvents { }
    public interface ITabWorkspaceEvents_Event { }

    public interface IToolTipContext { }
    public interface ToolTipContext : IToolTipContext { }

    public enum XTPToolBarFlags { }
    public enum XTPStatusPaneStyle { }
    public enum XTPSliderCommand { }
    public enum XTPTabColorStyle { }
    public enum XTPToolTipIcon { }
    public enum XTPWorkspaceCommand { }
}
