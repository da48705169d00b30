/*
 * Values 0, 1, 2 and 4 with no name for 3. Zero, the default, is menu only.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-8211-43CB-8B2F-A96657053FCC")]
    public enum XTPKeyboardCuesUse {
        
        xtpKeyboardCuesUseMenuOnly = 0,
        
        xtpKeyboardCuesUseAll = 1,
        
        xtpKeyboardCuesUseNone = 2,
        
        xtpKeyboardCuesUseAmpersandOnly = 4,
    }
}
