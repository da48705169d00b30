/*
 * Declares a managed wrapper over a COM tooltip settings object, with no state on the managed
 * side. The runtime forwards each extern method to the COM object by its DispId. Unlike the two
 * tab classes, it has no event source and no enumerator.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// With ClassInterfaceType.None, callers reach these methods through IToolTipContext or
    /// ToolTipContext.
    /// </summary>
    [Guid("C0DE1930-8C00-4F05-AF87-9F05BCB55475")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ToolTipContextClass : IToolTipContext, ToolTipContext {
        
        // 
        // This class implements the following COM interfaces
        // XtremeCommandBars.ToolTipContext
        // XtremeCommandBars.IToolTipContext
        // 
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowTitleAndDescription(bool ShowTitleAndDescription, XTPToolTipIcon IconTitle);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsBalloonStyleSupported();
        
        /// <summary>
        /// The margins arrive as four separate ints in the order left, top, right, bottom.
        /// </summary>
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetMargin(int Left, int Top, int Right, int Bottom);
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ShowImage(bool ShowImage, int ImageBase);
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetVectorIconSize(int cx, int cy);
    }
}
