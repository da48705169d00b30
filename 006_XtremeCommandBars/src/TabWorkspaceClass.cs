/*
 * Declares a managed wrapper over a COM tab workspace with no managed state; the runtime forwards
 * each extern method to the COM object by its DispId. Tabs are TabControlItem objects, reached by
 * index through Item, by point through HitTest, or by window handle through FindItem, and foreach
 * walks them through GetEnumerator. EnableGroups, FindGroup, CreateGroup and MoveToGroup handle
 * grouping, and IsWorkspaceCommandEnabled pairs with DoWorkspaceCommand over the same
 * XTPWorkspaceCommand ids.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using XtremeCommandBars;
    using System.Collections;
    
    
    /// <summary>
    /// ComSourceInterfaces exposes ITabWorkspaceEvents as the event source, and
    /// ClassInterfaceType.None leaves the listed interfaces as the only way to reach the members.
    /// </summary>
    [ComSourceInterfaces(typeof(XtremeCommandBars.ITabWorkspaceEvents))]
    [Guid("C0DE1930-C1B2-4583-B022-37367FE0CF90")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class TabWorkspaceClass : ITabWorkspace, TabWorkspace, ITabWorkspaceEvents_Event, System.Collections.IEnumerable {
        
        // 
        // This class implements the following COM interfaces
        // XtremeCommandBars.TabWorkspace
        // XtremeCommandBars.ITabWorkspace
        // XtremeCommandBars.ITabWorkspaceEvents
        // System.Collections.IEnumerable
        // 
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void EnableGroups();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Refresh();
        
        /// <summary>
        /// DispId 0 is DISPID_VALUE, so late-bound callers can use Item as the default member.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TabControlItem Item(int Index);
        
        /// <summary>
        /// Same DISPID_NEWENUM pattern as the toolbar: the custom marshaler wraps the IEnumVARIANT
        /// as an IEnumerator so foreach works.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(((short)(1)))]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TabControlItem HitTest(int x, int y);
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DoWorkspaceCommand(XTPWorkspaceCommand Id);
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsWorkspaceCommandEnabled(XTPWorkspaceCommand Id);
        
        /// <summary>
        /// hWnd is typed as a 32-bit int with the OLE_HANDLE alias, so a handle held as an IntPtr
        /// has to be converted to int before the call.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TabControlItem FindItem([ComAliasName("stdole.OLE_HANDLE")] int hWnd);
        
        /// <summary>
        /// Returns a group as an int, and MoveToGroup also takes its group as an int.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int FindGroup([MarshalAs(UnmanagedType.Interface)] TabControlItem pItem);
        
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CreateGroup([MarshalAs(UnmanagedType.Interface)] TabControlItem Item, bool Horiz);
        
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void MoveToGroup([MarshalAs(UnmanagedType.Interface)] TabControlItem Item, int Group);
        
        /// <summary>
        /// Command is a plain int id, separate from the XTPWorkspaceCommand enum used by
        /// DoWorkspaceCommand.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowNewWindowTab(bool Show, int Command);
    }
}
