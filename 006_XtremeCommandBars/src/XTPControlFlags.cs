/*
 * Each member is its own power-of-two bit from 1 to 256, so flags combine with OR; right align
 * plus skip focus is 1 | 2 = 3. No member is 0.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-7C30-460F-9E06-929147FF52BD")]
    public enum XTPControlFlags {
        
        xtpFlagRightAlign = 1,
        
        xtpFlagSkipFocus = 2,
        
        xtpFlagLeftPopup = 4,
        
        xtpFlagManualUpdate = 8,
        
        xtpFlagNoMovable = 16,
        
        xtpFlagControlStretched = 32,
        
        xtpFlagShowPopupBarTip = 64,
        
        xtpFlagWrapRow = 128,
        
        xtpFlagRibbonTabBackground = 256,
    }
}
