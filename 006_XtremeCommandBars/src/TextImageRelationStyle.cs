/*
 * Lists five ways to place text relative to an image, numbered 0 to 4, with overlay as 0 and the
 * default.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-1D2C-44CA-8C48-6C28BFBCC32C")]
    public enum TextImageRelationStyle {
        
        xtpOverlay = 0,
        
        xtpImageAboveText = 1,
        
        xtpTextAboveImage = 2,
        
        xtpImageBeforeText = 3,
        
        xtpTextBeforeImage = 4,
    }
}
