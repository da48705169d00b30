/*
 * Declares .NET views of COM dispatch interfaces for a ribbon bar, its groups and tabs, a status
 * bar and the events it raises, tab-control items, tab margins and a tab paint manager, plus one
 * delegate type per status-bar event. Every call on these interfaces goes through
 * IDispatch::Invoke using the DispId on the member, so those numbers and the GUIDs bind a member
 * to the COM object, not its order in the declaration. IRibbonBar, IRibbonGroup, IRibbonGroups and
 * IStatusBar also expose the DISPID_NEWENUM member, which a custom marshaler turns into an
 * IEnumerator so foreach works. Objects handed back, such as a RibbonTab or StatusBarPane, are COM
 * interface pointers wrapped by the runtime.
 */
namespace XtremeCommandBars {

    /// <summary>
    /// InterfaceType 2 is ComInterfaceType.InterfaceIsIDispatch, so each member call is late-bound
    /// through Invoke with its DispId, and TypeLibType 4096 is the FDispatchable flag. Extending
    /// IEnumerable lets a ribbon bar be walked with foreach through the GetEnumerator member below.
    /// </summary>
    [
System.Runtime.InteropServices.ComImport,
System.Runtime.InteropServices.Guid("C0DE1930-AF64-4A71-94AE-1160A10E487A"),
System.Runtime.InteropServices.InterfaceType((short)2),
System.Runtime.InteropServices.TypeLibType((short)4096)]
    public interface IRibbonBar : System.Collections.IEnumerable {
        [System.Runtime.InteropServices.DispId(8)]
        void EnableDocking([System.Runtime.InteropServices.In] XTPToolBarFlags dwFlags);

        [System.Runtime.InteropServices.DispId(14)]
        void Delete();

        [System.Runtime.InteropServices.DispId(17)]
        void GetWindowRect(out int Left, out int Top, out int Right, out int Bottom);

        [System.Runtime.InteropServices.DispId(7)]
        void SetIconSize([System.Runtime.InteropServices.In] int cx, [System.Runtime.InteropServices.In] int cy);

        /// <summary>
        /// Width and height are fetched by two separate dispatch calls, so code that needs both
        /// makes two round trips to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(43)]
        int GetIconWidth();

        [System.Runtime.InteropServices.DispId(44)]
        int GetIconHeight();

        /// <summary>
        /// All four criteria are marked Optional, so any of them may be omitted. Whatever .NET
        /// value is passed is marshaled as a VARIANT (UnmanagedType.Struct); an int Id, for
        /// instance, crosses as a VT_I4 value. The match comes back as a CommandBarControl
        /// interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        XtremeCommandBars.CommandBarControl FindControl(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Type, // optional VARIANT
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Id, // optional VARIANT
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Visible, // optional VARIANT
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Recursive); // optional VARIANT

        /// <summary>
        /// Two flag sets of the same enum type travel in one dispatch call, the first named Add and
        /// the second Remove, so their order in the call must not be swapped.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        void SetFlags(
            [System.Runtime.InteropServices.In] XTPMenuBarFlags Add,
            [System.Runtime.InteropServices.In] XTPMenuBarFlags Remove);

        [System.Runtime.InteropServices.DispId(31)]
        void RedrawBar();

        [System.Runtime.InteropServices.DispId(32)]
        void RecalcLayout();

        [System.Runtime.InteropServices.DispId(35)]
        void Reset();

        /// <summary>
        /// The caption is marshaled as a BSTR allocated for the call. Index here is a position,
        /// whereas FindTab takes an Id, so the two kinds of number must be kept apart.
        /// </summary>
        [System.Runtime.InteropServices.DispId(100)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        XtremeCommandBars.RibbonTab InsertTab(
            [System.Runtime.InteropServices.In] int Index,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Caption);

        /// <summary>
        /// The new modifier hides IEnumerable.GetEnumerator so foreach binds to this member at
        /// DISPID_NEWENUM (-4). EnumeratorToEnumVariantMarshaler takes the IEnumVARIANT the object
        /// returns and wraps it as an IEnumerator. TypeLibFunc 1 is the FRestricted flag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.TypeLibFunc((short)1)]
        [System.Runtime.InteropServices.DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();

        [System.Runtime.InteropServices.DispId(107)]
        void EnableFrameTheme();

        /// <summary>
        /// Takes no arguments and returns the button typed as a CommandBarPopup interface rather
        /// than a plain CommandBarControl.
        /// </summary>
        [System.Runtime.InteropServices.DispId(108)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        XtremeCommandBars.CommandBarPopup AddSystemButton();

        /// <summary>
        /// FindTab and FindGroup look items up by Id, unlike InsertTab and RemoveTab, which take a
        /// position Index.
        /// </summary>
        [System.Runtime.InteropServices.DispId(111)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        XtremeCommandBars.RibbonTab FindTab(int Id);

        [System.Runtime.InteropServices.DispId(112)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        XtremeCommandBars.RibbonGroup FindGroup(int Id);

        [System.Runtime.InteropServices.DispId(113)]
        void RemoveAllTabs();

        /// <summary>
        /// Unlike most parameters here it has no In attribute, which changes nothing for an int
        /// passed by value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(114)]
        void RemoveTab(int Index);
    }
    
    /// <summary>
    /// Uses the same IDispatch binding as IRibbonBar but has its own GUID and its own DispId
    /// numbering.
    /// </summary>
    [
System.Runtime.InteropServices.ComImport,
System.Runtime.InteropServices.Guid("C0DE1930-D68C-4339-A284-4C7DB1FB2903"),
System.Runtime.InteropServices.InterfaceType((short)2),
System.Runtime.InteropServices.TypeLibType((short)4096)]
    public interface IRibbonGroup : System.Collections.IEnumerable {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.TypeLibFunc((short)1)]
        [System.Runtime.InteropServices.DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Type, Id and Caption are required and positional, while Before and Temporary are
        /// optional VARIANTs, so a call with just the first three arguments is valid. The new
        /// control returns as a CommandBarControl interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        XtremeCommandBars.CommandBarControl Add(
            [System.Runtime.InteropServices.In] XTPControlType Type,
            [System.Runtime.InteropServices.In] int Id,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Caption,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Before, // optional VARIANT
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Temporary); // optional VARIANT

        [System.Runtime.InteropServices.DispId(5)]
        void DeleteAll();

        [System.Runtime.InteropServices.DispId(4)]
        void DeleteAt([System.Runtime.InteropServices.In] int Index);

        /// <summary>
        /// Takes an existing CommandBarControl, passed as its COM interface pointer, instead of
        /// building one from type, id and caption as Add does. Before is optional, as it is in Add.
        /// </summary>
        [System.Runtime.InteropServices.DispId(108)]
        void AddControl(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] XtremeCommandBars.CommandBarControl Control,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Before); // optional VARIANT

        /// <summary>
        /// Returns four out edges like IRibbonBar.GetWindowRect. DispId 110 is also used by
        /// IRibbonTab.GetRect, which does not clash, because each dispatch interface numbers its
        /// own members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(110)]
        void GetRect(out int Left, out int Top, out int Right, out int Bottom);
    }
    
    /// <summary>
    /// Groups are created either by InsertGroup at a given Index or by AddGroup, which takes only a
    /// Caption and an Id. RemoveGroup removes by Index.
    /// </summary>
    [
System.Runtime.InteropServices.ComImport,
System.Runtime.InteropServices.Guid("C0DE1930-60E7-4964-8F11-5D62D28407B9"),
System.Runtime.InteropServices.InterfaceType((short)2),
System.Runtime.InteropServices.TypeLibType((short)4096)]
    public interface IRibbonGroups : System.Collections.IEnumerable {
        /// <summary>
        /// Both Index and Id are ints, one a position and one an identifier. Their order is Index,
        /// Caption, Id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(100)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        XtremeCommandBars.RibbonGroup InsertGroup(
            [System.Runtime.InteropServices.In] int Index,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Caption,
            [System.Runtime.InteropServices.In] int Id);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.TypeLibFunc((short)1)]
        [System.Runtime.InteropServices.DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();

        [System.Runtime.InteropServices.DispId(102)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        XtremeCommandBars.RibbonGroup AddGroup(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Caption,
            [System.Runtime.InteropServices.In] int Id);

        [System.Runtime.InteropServices.DispId(103)]
        void RemoveGroup(int Index);

        [System.Runtime.InteropServices.DispId(104)]
        void RemoveAll();
    }
    
    /// <summary>
    /// Not enumerable, unlike the other ribbon interfaces. It declares just two members: moving the
    /// tab to a new Index and reading its rectangle.
    /// </summary>
    [
System.Runtime.InteropServices.ComImport,
System.Runtime.InteropServices.Guid("C0DE1930-0A27-4B80-857D-192A539AE88D"),
System.Runtime.InteropServices.InterfaceType((short)2),
System.Runtime.InteropServices.TypeLibType((short)4096)]
    public interface IRibbonTab {
        [System.Runtime.InteropServices.DispId(11)]
        void Move([System.Runtime.InteropServices.In] int Index);

        [System.Runtime.InteropServices.DispId(110)]
        void GetRect(out int Left, out int Top, out int Right, out int Bottom);
    }
    
    /// <summary>
    /// Panes are created by AddPane, InsertPane, AddSwitchPane, AddSliderPane or AddProgressPane,
    /// each given an Id. SetPaneText, SetPaneWidth and SetPaneStyle address a pane by Index
    /// instead.
    /// </summary>
    [
System.Runtime.InteropServices.ComImport,
System.Runtime.InteropServices.Guid("C0DE1930-7A0A-447D-9CDC-8F63E7E5AF55"),
System.Runtime.InteropServices.InterfaceType((short)2),
System.Runtime.InteropServices.TypeLibType((short)4096)]
    public interface IStatusBar : System.Collections.IEnumerable {
        [System.Runtime.InteropServices.DispId(2)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        XtremeCommandBars.StatusBarPane AddPane([System.Runtime.InteropServices.In] int Id);

        /// <summary>
        /// Text crosses as a BSTR. Index is a position, not the Id passed when the pane was added;
        /// FindPane takes the Id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        void SetPaneText([System.Runtime.InteropServices.In] int Index, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);

        [System.Runtime.InteropServices.DispId(5)]
        void SetPaneWidth([System.Runtime.InteropServices.In] int Index, [System.Runtime.InteropServices.In] int Width);

        [System.Runtime.InteropServices.DispId(6)]
        void SetPaneStyle([System.Runtime.InteropServices.In] int Index, [System.Runtime.InteropServices.In] XTPStatusPaneStyle Style);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.InteropServices.TypeLibFunc((short)1)]
        [System.Runtime.InteropServices.DispId(-4)]
        new System.Collections.IEnumerator GetEnumerator();

        [System.Runtime.InteropServices.DispId(8)]
        void RemoveAll();

        /// <summary>
        /// Index comes before Id, and both are ints, so swapping them still compiles and only shows
        /// at run time.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        XtremeCommandBars.StatusBarPane InsertPane(
            [System.Runtime.InteropServices.In] int Index,
            [System.Runtime.InteropServices.In] int Id);

        [System.Runtime.InteropServices.DispId(11)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        XtremeCommandBars.StatusBarPane FindPane([System.Runtime.InteropServices.In] int Id);

        /// <summary>
        /// Takes a point as x then y and returns the matching pane as a StatusBarPane interface
        /// pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        XtremeCommandBars.StatusBarPane HitTest(
            [System.Runtime.InteropServices.In] int x,
            [System.Runtime.InteropServices.In] int y);

        /// <summary>
        /// These return StatusBarSwitchPane, StatusBarSliderPane and StatusBarProgressPane rather
        /// than plain StatusBarPane. DispIds need not follow declaration order: AddProgressPane is
        /// 21, while EnableCustomization, declared after it, is 20.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        XtremeCommandBars.StatusBarSwitchPane AddSwitchPane([System.Runtime.InteropServices.In] int Id);

        [System.Runtime.InteropServices.DispId(18)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        XtremeCommandBars.StatusBarSliderPane AddSliderPane([System.Runtime.InteropServices.In] int Id);

        [System.Runtime.InteropServices.DispId(21)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        XtremeCommandBars.StatusBarProgressPane AddProgressPane([System.Runtime.InteropServices.In] int Id);

        [System.Runtime.InteropServices.DispId(20)]
        void EnableCustomization([System.Runtime.InteropServices.In] bool Enable);

        /// <summary>
        /// The parameter shares the method's name, which C# accepts because the two live in
        /// separate scopes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        void SetAllCaps([System.Runtime.InteropServices.In] bool SetAllCaps);
    }
    
    /// <summary>
    /// This is the outgoing interface whose members a listener implements so the status bar can
    /// call it. MouseDown and MouseUp use the standard DISPID_MOUSEDOWN (-605) and DISPID_MOUSEUP
    /// (-607), while the pane events use 1 to 4. A sink must answer Invoke under exactly these
    /// DispIds.
    /// </summary>
    [
System.Runtime.InteropServices.ComImport,
System.Runtime.InteropServices.Guid("C0DE1930-4037-4B66-82A3-D948409E11A6"),
System.Runtime.InteropServices.InterfaceType((short)2),
System.Runtime.InteropServices.TypeLibType((short)4096)]
    public interface IStatusBarEvents {
        /// <summary>
        /// Button and Shift arrive as 16-bit shorts and x and y as 32-bit ints. MouseUp carries the
        /// same four values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-605)]
        void MouseDown(
            [System.Runtime.InteropServices.In] short Button,
            [System.Runtime.InteropServices.In] short Shift,
            [System.Runtime.InteropServices.In] int x,
            [System.Runtime.InteropServices.In] int y);

        [System.Runtime.InteropServices.DispId(-607)]
        void MouseUp(
            [System.Runtime.InteropServices.In] short Button,
            [System.Runtime.InteropServices.In] short Shift,
            [System.Runtime.InteropServices.In] int x,
            [System.Runtime.InteropServices.In] int y);

        [System.Runtime.InteropServices.DispId(1)]
        void PaneDblClick([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] XtremeCommandBars.StatusBarPane Pane);

        [System.Runtime.InteropServices.DispId(2)]
        void PaneClick([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] XtremeCommandBars.StatusBarPane Pane);

        /// <summary>
        /// Along with the pane, the listener gets an int Switch value. SliderPaneClick instead adds
        /// an XTPSliderCommand and an int Pos.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        void SwitchPaneClick(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] XtremeCommandBars.StatusBarSwitchPane Pane,
            [System.Runtime.InteropServices.In] int Switch);

        [System.Runtime.InteropServices.DispId(4)]
        void SliderPaneClick(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] XtremeCommandBars.StatusBarSliderPane Pane,
            [System.Runtime.InteropServices.In] XTPSliderCommand Command,
            [System.Runtime.InteropServices.In] int Pos);
    }

    /// <summary>
    /// Each delegate below copies the parameter list of one IStatusBarEvents method, including its
    /// In and MarshalAs attributes, so .NET handlers can have matching signatures.
    /// ComVisible(false) keeps these delegate types out of what COM sees.
    /// </summary>
    [
System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IStatusBarEvents_MouseDownEventHandler([System.Runtime.InteropServices.In] short Button, [System.Runtime.InteropServices.In] short Shift, [System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);
    [
System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IStatusBarEvents_MouseUpEventHandler([System.Runtime.InteropServices.In] short Button, [System.Runtime.InteropServices.In] short Shift, [System.Runtime.InteropServices.In] int x, [System.Runtime.InteropServices.In] int y);
    [
System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IStatusBarEvents_PaneClickEventHandler([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] XtremeCommandBars.StatusBarPane Pane);
    [
System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IStatusBarEvents_PaneDblClickEventHandler([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] XtremeCommandBars.StatusBarPane Pane);
    [
System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IStatusBarEvents_SliderPaneClickEventHandler([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] XtremeCommandBars.StatusBarSliderPane Pane, [System.Runtime.InteropServices.In] XTPSliderCommand Command, [System.Runtime.InteropServices.In] int Pos);
    [
System.Runtime.InteropServices.ComVisible(false)]
    public delegate void IStatusBarEvents_SwitchPaneClickEventHandler([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] XtremeCommandBars.StatusBarSwitchPane Pane, [System.Runtime.InteropServices.In] int Switch);

    
    /// <summary>
    /// Like IRibbonTab, it has Move and GetRect, but under its own DispIds, with GetRect at 13 here
    /// and 110 there. It also adds EnsureVisible.
    /// </summary>
    [
System.Runtime.InteropServices.ComImport,
System.Runtime.InteropServices.Guid("C0DE1930-9479-48D5-A14D-077A9FD5D276"),
System.Runtime.InteropServices.InterfaceType((short)2),
System.Runtime.InteropServices.TypeLibType((short)4096)]
    public interface ITabControlItem {
        [System.Runtime.InteropServices.DispId(11)]
        void Move([System.Runtime.InteropServices.In] int Index);

        [System.Runtime.InteropServices.DispId(13)]
        void GetRect(out int Left, out int Top, out int Right, out int Bottom);

        [System.Runtime.InteropServices.DispId(14)]
        void EnsureVisible();
    }
    
    [
System.Runtime.InteropServices.ComImport,
System.Runtime.InteropServices.Guid("C0DE1930-B4E9-45C7-AAF6-EF340E785590"),
System.Runtime.InteropServices.InterfaceType((short)2),
System.Runtime.InteropServices.TypeLibType((short)4096)]
    public interface ITabManagerMargin {
        /// <summary>
        /// Unlike the GetRect methods, the four edges are inputs passed by value, in Left, Top,
        /// Right, Bottom order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        void SetRect(int Left, int Top, int Right, int Bottom);
    }
    
    [
System.Runtime.InteropServices.ComImport,
System.Runtime.InteropServices.Guid("C0DE1930-9CE6-4D40-B6C5-3B9425FBB55A"),
System.Runtime.InteropServices.InterfaceType((short)2),
System.Runtime.InteropServices.TypeLibType((short)4096)]
    public interface ITabPaintManager {
        /// <summary>
        /// The result comes back from Invoke as a VARIANT_BOOL, which the runtime converts to a
        /// .NET bool.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        bool IsColorSupported([System.Runtime.InteropServices.In] XTPTabColorStyle Color);

        /// <summary>
        /// Its ints carry no In attributes, unlike IRibbonBar.SetIconSize, which makes no
        /// difference for values passed by value. Here too cx comes before cy.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        void SetIconSize(int cx, int cy);
    }
}
