/*
 * Names appearance styles for backstage buttons, numbered 0 to 16 in listing order.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-4AD6-55E6-AC91-854969926E70")]
    public enum XTPBackstageButtonControlAppearanceStyle {
        
        xtpAppearanceStandard = 0,
        
        xtpAppearanceFlat = 1,
        
        xtpAppearanceUltraFlat = 2,
        
        xtpAppearanceOffice2000 = 3,
        
        xtpAppearanceOfficeXP = 4,
        
        xtpAppearanceOffice2003 = 5,
        
        xtpAppearanceOffice2007 = 6,
        
        xtpAppearanceResource = 7,
        
        xtpAppearanceNativeWinXP = 8,
        
        xtpAppearanceVisualStudio2005 = 9,
        
        xtpAppearanceVisualStudio2008 = 10,
        
        xtpAppearanceVisualStudio2010 = 11,
        
        /// <summary>
        /// Office2013 and Office2016 share the value 12, so they compare equal. ToString on 12
        /// cannot show which name was meant, and a switch cannot list them as separate cases.
        /// </summary>
        xtpAppearanceOffice2013 = 12,
        
        xtpAppearanceOffice2016 = 12,
        
        xtpAppearanceVisualStudio2012 = 13,
        
        xtpAppearanceVisualStudio2012Light = 14,
        
        xtpAppearanceVisualStudio2012Dark = 15,
        
        xtpAppearanceVisualStudio2015 = 16,
    }
}
