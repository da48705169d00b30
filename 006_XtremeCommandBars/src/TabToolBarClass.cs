/*
 * Declares a managed wrapper over a COM tab toolbar object and keeps no managed state. Each extern
 * method uses runtime InternalCall code, so the runtime forwards the call to the COM object and
 * matches the member by its DispId. Tabs are added and removed by index through InsertCategory and
 * RemoveCategory. Layout and painting are pushed with RecalcLayout, RedrawBar and UpdateTabs,
 * foreach walks the toolbar through GetEnumerator, and events arrive through
 * ITabToolBarEvents_Event.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using XtremeCommandBars;
    using stdole;
    using System.Collections;
    
    
    /// <summary>
    /// ComImport with ClassInterfaceType.None means COM creates instances from the Guid below and
    /// callers go through the listed interfaces. ComSourceInterfaces names ITabToolBarEvents as the
    /// event source that ITabToolBarEvents_Event subscribes to.
    /// </summary>
    [ComSourceInterfaces(typeof(XtremeCommandBars.ITabToolBarEvents))]
    [Guid("C0DE1930-37BA-4711-934F-C9612B6E00E5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class TabToolBarClass : ITabToolBar, TabToolBar, ITabToolBarEvents_Event, System.Collections.IEnumerable {
        
        // 
        // This class implements the following COM interfaces
        // XtremeCommandBars.TabToolBar
        // XtremeCommandBars.ITabToolBar
        // XtremeCommandBars.ITabToolBarEvents
        // System.Collections.IEnumerable
        // 
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnableDocking(XTPToolBarFlags dwFlags);
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Delete();
        
        /// <summary>
        /// The four out parameters return the rectangle's edges, not a size. Width is Right minus
        /// Left, so Left 10 and Right 110 give a width of 100.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetWindowRect(out int Left, out int Top, out int Right, out int Bottom);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetIconSize([In()] int cx, [In()] int cy);
        
        [DispId(43)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetIconWidth();
        
        [DispId(44)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetIconHeight();
        
        /// <summary>
        /// Each of the four search criteria is optional and marshalled as a VARIANT
        /// (UnmanagedType.Struct), so any boxed value can be passed. The match comes back as a
        /// CommandBarControl interface pointer.
        /// </summary>
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CommandBarControl FindControl([In(), Optional()] [MarshalAs(UnmanagedType.Struct)] object Type, [In(), Optional()] [MarshalAs(UnmanagedType.Struct)] object Id, [In(), Optional()] [MarshalAs(UnmanagedType.Struct)] object Visible, [In(), Optional()] [MarshalAs(UnmanagedType.Struct)] object Recursive);
        
        /// <summary>
        /// SetFlags takes the flags to add first and the flags to remove second, but ModifyStyle
        /// below takes Remove before Add. Swapping the arguments inverts the change; for example,
        /// SetFlags(xtpFlagHideMDIButtons, 0) adds 4864.
        /// </summary>
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetFlags(XTPMenuBarFlags Add, XTPMenuBarFlags Remove);
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ModifyStyle(XTPCommandBarStyle Remove, XTPCommandBarStyle Add);
        
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RedrawBar();
        
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RecalcLayout();
        
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Reset();
        
        /// <summary>
        /// Category is marshalled as a BSTR and the new tab comes back as a TabControlItem.
        /// RemoveCategory takes the same kind of int index.
        /// </summary>
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TabControlItem InsertCategory(int Index, [MarshalAs(UnmanagedType.BStr)] string Category);
        
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, which lets foreach walk the toolbar through IEnumerable,
        /// and TypeLibFunc flag 1 marks the member restricted in the type library.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(((short)(1)))]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveCategory(int Index);
        
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void UpdateTabs();
    }
}
