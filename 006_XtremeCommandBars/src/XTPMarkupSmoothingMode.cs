/*
 * Smoothing modes 0 to 4, where 0 is the default mode and None, 1, is a separate explicit choice.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-BC37-450F-90C8-7168C5216B2D")]
    public enum XTPMarkupSmoothingMode {
        
        xtpMarkupSmoothingDefault = 0,
        
        xtpMarkupSmoothingNone = 1,
        
        xtpMarkupSmoothingHighSpeed = 2,
        
        xtpMarkupSmoothingHighQuality = 3,
        
        xtpMarkupSmoothingAntiAlias = 4,
    }
}
