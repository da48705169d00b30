/*
 * Numbers bar positions 0 to 6 and then 8. Value 7 has no name, so (XTPBarPosition)7 compiles but
 * matches no member.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-DA87-4DA7-A689-BC275ADC24DA")]
    public enum XTPBarPosition {
        
        xtpBarTop = 0,
        
        xtpBarBottom = 1,
        
        xtpBarLeft = 2,
        
        xtpBarRight = 3,
        
        xtpBarFloating = 4,
        
        xtpBarPopup = 5,
        
        xtpBarListBox = 6,
        
        xtpBarComboBoxGalleryPopup = 8,
    }
}
