/*
 * Five independent bits from 1 to 16 with no zero member; for example, disabled plus not
 * resizeable is 1 | 4 = 5.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-1672-4631-91EF-D74C059264DB")]
    public enum XTPFrameShadowManagerFlags {
        
        xtpFrameShadowsDisabled = 1,
        
        xtpFrameShadowsInvisible = 2,
        
        xtpFrameShadowsNotResizeable = 4,
        
        xtpFrameShadowsDisabledInTSS = 8,
        
        xtpFrameShadowsInvisibleInTSS = 16,
    }
}
