namespace XtremeDockingPane
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass wrapper for the layout object. The member order and DispIds must stay the same as on
    /// IDockingPaneLayout, because the runtime maps each call through the interface slots.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C0DE1930-93E7-42CA-9FFD-7348328FDDF0")]
    public class DockingPaneLayoutClass : IDockingPaneLayout, DockingPaneLayout, IEnumerable
    {
        /// <summary>
        /// Every member is an extern InternalCall with PreserveSig, so the runtime forwards the
        /// call straight to the COM object. With PreserveSig the HRESULT is not turned into an
        /// exception, so a failing call can return with no error raised.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern void DoPropExchange([MarshalAs(UnmanagedType.Interface), In] PropExchange pPX);

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the component's IEnumVARIANT as
        /// a .NET IEnumerator, so foreach over a layout walks the COM collection. The
        /// assembly-qualified marshaler name must resolve in the .NET 4 CustomMarshalers assembly.
        /// </summary>
        [TypeLibFunc((short) 1), DispId(-4), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        [SpecialName, DispId(4), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PaneContainer get_Container(int Index);
    }

    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C0DE1930-065B-43BF-8175-266F50EAC4B1")]
    public class DockingPaneOptionsClass : IDockingPaneOptions, DockingPaneOptions
    {
        [DispId(29), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern void SetSideDockingMargin(int Left, int Top, int Right, int Bottom);
    }

    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C0DE1930-FA19-43FC-84F3-45634D1E790D")]
    public class DockingPanePaintManagerClass : IDockingPanePaintManager, DockingPanePaintManager
    {
        /// <summary>
        /// OLE_COLOR is passed as a uint. Colours for horizontal and vertical titles are set
        /// together, active then inactive for each.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern void SetCustomTitleColors([ComAliasName("stdole.OLE_COLOR"), In] uint clrActiveHorz, [ComAliasName("stdole.OLE_COLOR"), In] uint clrInactiveHorz, [ComAliasName("stdole.OLE_COLOR"), In] uint clrActiveVert, [ComAliasName("stdole.OLE_COLOR"), In] uint clrInactiveVert);

        /// <summary>
        /// The two flags pick one of the four colours set above, for example fActive true and fVert
        /// false gives clrActiveHorz.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint GetCustomTitleColor([In] bool fActive, [In] bool fVert);
    }

    [Guid("C0DE1930-6BA6-4942-830B-EF2BCBCD15CA")]
    public enum DockingPaneSplitterStyle
    {
        PaneSplitterFlat,
        PaneSplitter3D,
        PaneSplitterSoft3D,
        PaneSplitterGradient = 4,
        /// <summary>
        /// Splitter style values are not contiguous: 3 is unused and Gradient is 4. The gripper
        /// styles start at 0x100 and 0x200, above the low style values, so a gripper value can sit
        /// beside a low style in one int. The numbers must match the component's type library
        /// exactly, so never renumber or fill the gap.
        /// </summary>
        PaneSplitterGripperOfficeXP = 0x100,
        PaneSplitterGripperOffice2003 = 0x200
    }

    [Guid("C0DE1930-B594-432A-AD67-350EC5C9F253")]
    public enum DockingPaneTabButtonFlags
    {
        /// <summary>
        /// The values run 0, 1, 2 in declared order.
        /// </summary>
        PaneTabButtonNone,
        PaneTabButtonSelected,
        PaneTabButtonAlways
    }

    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C0DE1930-6804-4153-B45E-E349371FFB3E")]
    public class DockingPaneTrackSizeClass : IDockingPaneTrackSize, DockingPaneTrackSize
    {
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        public virtual extern void SetSize(int Width, int Height);
    }

    /// <summary>
    /// The CoClass attribute lets code write "new DockingPaneLayout()" and get an instance of
    /// DockingPaneLayoutClass. The GUID is the same as IDockingPaneLayout because both name one COM
    /// interface.
    /// </summary>
    [ComImport]
    [CoClass(typeof(DockingPaneLayoutClass))]
    [Guid("C0DE1930-B860-4B3D-B4C5-115AD69A8235")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface DockingPaneLayout : IDockingPaneLayout, IEnumerable
    {
    }

    /// <summary>
    /// Dual interface: calls go through the vtable, in the order the members are declared here.
    /// Reordering, adding or removing a member moves every later slot and sends calls to the wrong
    /// native method.
    /// </summary>
    [ComImport]
    [Guid("C0DE1930-B860-4B3D-B4C5-115AD69A8235")]
    [TypeLibType((short) 0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDockingPaneLayout : IEnumerable
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void DoPropExchange([MarshalAs(UnmanagedType.Interface), In] PropExchange pPX);
        [TypeLibFunc((short) 1), DispId(-4), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// SpecialName on get_Container marks it as the getter of an indexed Container property,
        /// taken as get_Container(Index). How Index is based and what happens when it is out of
        /// range depend on the component.
        /// </summary>
        [SpecialName, DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PaneContainer get_Container(int Index);
    }

    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("C0DE1930-5B83-4371-AA36-E45E7CD86B3B")]
    [CoClass(typeof(DockingPanePaintManagerClass))]
    public interface DockingPanePaintManager : IDockingPanePaintManager
    {
    }

    [ComImport]
    [CoClass(typeof(DockingPaneOptionsClass))]
    [Guid("C0DE1930-E16F-4EE6-9C6C-F897F2B706AA")]
    public interface DockingPaneOptions : IDockingPaneOptions
    {
    }

    /// <summary>
    /// Same GUID as DockingPanePaintManager. The CoClass interface only adds activation, and the
    /// members live here.
    /// </summary>
    [ComImport]
    [Guid("C0DE1930-5B83-4371-AA36-E45E7CD86B3B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType((short) 0x1000)]
    public interface IDockingPanePaintManager
    {
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetCustomTitleColors([ComAliasName("stdole.OLE_COLOR"), In] uint clrActiveHorz, [ComAliasName("stdole.OLE_COLOR"), In] uint clrInactiveHorz, [ComAliasName("stdole.OLE_COLOR"), In] uint clrActiveVert, [ComAliasName("stdole.OLE_COLOR"), In] uint clrInactiveVert);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint GetCustomTitleColor([In] bool fActive, [In] bool fVert);
    }

    [ComImport]
    [Guid("C0DE1930-DE43-4B56-BCEB-E14B825CF245")]
    [TypeLibType((short) 0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IColorManager
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetColor(XTPColorManagerColor Index, [ComAliasName("stdole.OLE_COLOR")] uint Color);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        XTPCurrentSystemTheme GetCurrentSystemTheme();
    }

    [ComImport]
    [TypeLibType((short) 0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("C0DE1930-E16F-4EE6-9C6C-F897F2B706AA")]
    public interface IDockingPaneOptions
    {
        [DispId(29), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetSideDockingMargin(int Left, int Top, int Right, int Bottom);
    }

    [ComImport]
    [Guid("C0DE1930-2228-4D03-A6B5-E0204CB31DC3")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType((short) 0x1000)]
    public interface IDockingPaneTrackSize
    {
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetSize(int Width, int Height);
    }

    /// <summary>
    /// The values run from 0 to 6 in declared order and must match the component's pane type
    /// numbers.
    /// </summary>
    [Guid("C0DE1930-9F74-4939-B582-18BEFE10817E")]
    public enum DockingPaneType
    {
        PaneTypeDockingPane,
        PaneTypeTabbedContainer,
        PaneTypeSplitterContainer,
        PaneTypeMiniWnd,
        PaneTypeClient,
        PaneTypeAutoHidePanel,
        PaneTypeSidePanel
    }

    [ComImport]
    [Guid("C0DE1930-F9CE-44F1-8991-0F6B7C19336B")]
    [TypeLibType((short) 0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IResourceImageList
    {
        /// <summary>
        /// Handle is an OLE_HANDLE carried as a 32-bit int, so a handle wider than 32 bits does not
        /// fit. The bool result reports whether the component accepted the image.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool AddBitmap([ComAliasName("stdole.OLE_HANDLE"), In] int Handle, [In] int nID);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool LoadBitmap([MarshalAs(UnmanagedType.BStr), In] string Path, [In] int nID);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool Remove([In] int nID);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void RemoveAll();
    }

    [ComImport]
    [CoClass(typeof(DockingPaneTrackSizeClass))]
    [Guid("C0DE1930-2228-4D03-A6B5-E0204CB31DC3")]
    public interface DockingPaneTrackSize : IDockingPaneTrackSize
    {
    }

    [ComImport]
    [TypeLibType((short) 0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("C0DE1930-9479-48D5-A14D-077A9FD5D276")]
    public interface ITabControlItem
    {
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void Move(int Index);
        /// <summary>
        /// The four out values are the edges of the item's rectangle: left, top, right and bottom.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void GetRect(out int Left, out int Top, out int Right, out int Bottom);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void EnsureVisible();
    }

    [ComImport]
    [Guid("C0DE1930-B4E9-45C7-AAF6-EF340E785590")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType((short) 0x1000)]
    public interface ITabManagerMargin
    {
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetRect(int Left, int Top, int Right, int Bottom);
    }

    [ComImport]
    [Guid("C0DE1930-9CE6-4D40-B6C5-3B9425FBB55A")]
    [TypeLibType((short) 0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITabPaintManager
    {
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool IsColorSupported(XTPTabColorStyle Color);
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetIconSize(int cx, int cy);
    }

    [ComImport]
    [Guid("C0DE1930-BFB7-4925-9BB5-D3A0DDA469AF")]
    [TypeLibType((short) 0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IToolTipContext
    {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void ShowTitleAndDescription(bool ShowTitleAndDescription, XTPToolTipIcon IconTitle);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool IsBalloonStyleSupported();
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetMargin(int Left, int Top, int Right, int Bottom);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void ShowImage(bool ShowImage, int ImageBase);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetVectorIconSize(int cx, int cy);
    }

    [ComImport]
    [TypeLibType((short) 0x1000)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("C0DE1930-2E69-4810-B1EB-C9D75112ECC5")]
    public interface IPaneContainer : IEnumerable
    {
        [TypeLibFunc((short) 1), DispId(-4), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    [ComImport]
    [Guid("C0DE1930-CD87-48F0-AD57-63682A2F3FCC")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType((short) 0x1000)]
    public interface IImageManagerIcons : IEnumerable
    {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void AddIcon(int Handle, int Command, XTPImageState imageState);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void LoadIcon([MarshalAs(UnmanagedType.BStr)] string Path, int Command, XTPImageState imageState);
        /// <summary>
        /// Commands is marshalled as a VARIANT (UnmanagedType.Struct), so either one id or an array
        /// of ids can be passed for the strip. Alpha states whether the bitmap has an alpha
        /// channel.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void AddBitmap(int Handle, [In, MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState, bool Alpha);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void LoadBitmap([MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void LoadBitmapFromResource([ComAliasName("stdole.OLE_HANDLE")] int Module, int Resource, [In, MarshalAs(UnmanagedType.Struct)] object Commands, XTPImageState imageState);
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void LoadIconFromResource([ComAliasName("stdole.OLE_HANDLE")] int Module, int Resource, int Command, XTPImageState imageState);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool LoadVectorIcon([MarshalAs(UnmanagedType.BStr)] string Path, int nIDCommand, int nWidth, XTPImageState imageState);
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool LoadVectorIconCode([MarshalAs(UnmanagedType.BStr)] string Code, int nIDCommand, int nWidth, XTPImageState imageState);
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        bool LoadVectorIconFromResource([ComAliasName("stdole.OLE_HANDLE")] int Module, [MarshalAs(UnmanagedType.BStr)] string ResourceType, int Resource, int nIDCommand, int nWidth, XTPImageState imageState);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void RemoveAll();
        /// <summary>
        /// Icons is passed as a COM interface, and the icons in it are added to this collection.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void AddIcons([MarshalAs(UnmanagedType.Interface)] ImageManagerIcons Icons);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void RemoveIcon(int Command);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void RefreshAll();
        /// <summary>
        /// GetImage returns a COM interface. Width picks which stored size of the command's image
        /// is returned.
        /// </summary>
        [DispId(0xd), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ImageManagerIcon GetImage(int Command, int Width);
        [TypeLibFunc((short) 1), DispId(-4), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 15 sits out of numeric order. Declaration order, not DispId, sets the vtable
        /// slot, so this member must stay last.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void DoPropExchange([MarshalAs(UnmanagedType.Interface), In] PropExchange pPX);
    }

    /// <summary>
    /// TypeLibType 0x1010 adds a flag on top of the usual 0x1000. Both values come from the type
    /// library and must stay as written.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("C0DE1930-F12D-4505-A024-BED9CFE58E50"), TypeLibType((short) 0x1010)]
    public interface IDockingPaneGlobalSettings
    {
        /// <summary>
        /// The PropExchange returned here is what DoPropExchange on a layout or on an icon
        /// collection takes as its argument.
        /// </summary>
        [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.Interface)]
        PropExchange CreatePropExchange();
    }

    /// <summary>
    /// DefaultMember("Handle") makes Handle the default member for late-bound callers, although
    /// only SetHandle is declared here.
    /// </summary>
    [ComImport]
    [Guid("C0DE1930-61BC-4172-893C-CD3463CF2E01")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType((short) 0x1000)]
    [DefaultMember("Handle")]
    public interface IPane
    {
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void Hide();
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void Close();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void Select();
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void AttachTo([MarshalAs(UnmanagedType.Interface)] Pane Neighbour);
        /// <summary>
        /// hWnd is a 32-bit OLE_HANDLE, so window handles are cut down to an int here.
        /// </summary>
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void SetHandle([ComAliasName("stdole.OLE_HANDLE")] int hWnd);
        /// <summary>
        /// The rectangle comes back as four edges, not as a position with a width and height. For
        /// example 10, 20, 110, 80 gives a width of 100 and a height of 60.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void GetClientRect(out int Left, out int Top, out int Right, out int Bottom);
    }
}
