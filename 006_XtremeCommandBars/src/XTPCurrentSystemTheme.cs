/*
 * Theme values 0 to 6: unknown is 0 and therefore the default, and Auto is the last value, 6.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-F093-478A-A745-0BE78B9CF98E")]
    public enum XTPCurrentSystemTheme {
        
        xtpSystemThemeUnknown = 0,
        
        xtpSystemThemeBlue = 1,
        
        xtpSystemThemeOlive = 2,
        
        xtpSystemThemeSilver = 3,
        
        xtpSystemThemeRoyale = 4,
        
        xtpSystemThemeAero = 5,
        
        xtpSystemThemeAuto = 6,
    }
}
