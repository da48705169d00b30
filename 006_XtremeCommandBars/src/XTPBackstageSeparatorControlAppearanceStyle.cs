/*
 * Names four separator appearances whose numbers are 6, 12 and 16 rather than a count from 0.
 * Office2013 and Office2016 are both 12, and default value 0 has no name.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-5DA5-44E6-BB90-854969926E69")]
    public enum XTPBackstageSeparatorControlAppearanceStyle {
        
        xtpSeparatorAppearanceResource = 6,
        
        xtpSeparatorAppearanceOffice2013 = 12,
        
        xtpSeparatorAppearanceOffice2016 = 12,
        
        xtpSeparatorAppearanceVisualStudio2015 = 16,
    }
}
