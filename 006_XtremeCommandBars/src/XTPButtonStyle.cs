/*
 * Six button display styles, 0 to 5. Automatic is 0 and is what an unset field of this type holds.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-C465-4EF4-8A30-328AD88EBE46")]
    public enum XTPButtonStyle {
        
        xtpButtonAutomatic = 0,
        
        xtpButtonCaption = 1,
        
        xtpButtonIcon = 2,
        
        xtpButtonIconAndCaption = 3,
        
        xtpButtonIconAndCaptionBelow = 4,
        
        xtpButtonCaptionAndDescription = 5,
    }
}
