/*
 * Three choices 0 to 2, where 0, the default value, is always show rather than the Windows
 * default.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-2D28-4189-9FA9-7B61DF099598")]
    public enum XTPKeyboardCuesShow {
        
        xtpKeyboardCuesShowAlways = 0,
        
        xtpKeyboardCuesShowNever = 1,
        
        xtpKeyboardCuesShowWindowsDefault = 2,
    }
}
