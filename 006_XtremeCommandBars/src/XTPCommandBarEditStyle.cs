/*
 * Alignment is 0 to 2, while 16 and 32 are separate bits, so center plus password is 1 | 32 = 33.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-61F1-4EA0-BB7E-60C0AC4A9BCC")]
    public enum XTPCommandBarEditStyle {
        
        xtpEditStyleLeft = 0,
        
        xtpEditStyleCenter = 1,
        
        xtpEditStyleRight = 2,
        
        xtpEditStyleLowerCase = 16,
        
        xtpEditStylePassword = 32,
    }
}
