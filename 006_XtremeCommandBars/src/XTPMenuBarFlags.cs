/*
 * Bits for the menu bar. xtpFlagHideMDIButtons, 4864, is the union 256 | 512 | 4096 of the three
 * hide flags.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-2145-4DBA-9B5C-E70443F5B5BD")]
    public enum XTPMenuBarFlags {
        
        xtpFlagHideMinimizeBox = 256,
        
        xtpFlagHideMaximizeBox = 512,
        
        xtpFlagHideClose = 4096,
        
        xtpFlagHideMDIButtons = 4864,
        
        xtpFlagAddMDISysPopup = 8192,
    }
}
