/*
 * Control kinds numbered 0 to 11 with no gaps. Zero is xtpControlError, so an unset value reads as
 * the error kind rather than a button; the plain button is 1.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-A3F1-440B-A8BB-4235F3DE131A")]
    public enum XTPControlType {
        
        xtpControlError = 0,
        
        xtpControlButton = 1,
        
        xtpControlPopup = 2,
        
        xtpControlButtonPopup = 3,
        
        xtpControlSplitButtonPopup = 4,
        
        xtpControlComboBox = 5,
        
        xtpControlEdit = 6,
        
        xtpControlCustom = 7,
        
        xtpControlLabel = 8,
        
        xtpControlCheckBox = 9,
        
        xtpControlGallery = 10,
        
        xtpControlRadioButton = 11,
    }
}
