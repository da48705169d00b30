/*
 * Hide reasons are bits 1 to 128, with xtpNoHide as 0 for none. Reasons can combine, so wrap plus
 * scroll is 2 | 8 = 10.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-23E1-438A-A69D-39188D72E447")]
    public enum XTPControlHideFlags {
        
        xtpNoHide = 0,
        
        xtpHideGeneric = 1,
        
        xtpHideWrap = 2,
        
        xtpHideDockingPosition = 4,
        
        xtpHideScroll = 8,
        
        xtpHideCustomize = 16,
        
        xtpHideExpand = 32,
        
        xtpHideDocTemplate = 64,
        
        xtpHideRibbonTab = 128,
    }
}
