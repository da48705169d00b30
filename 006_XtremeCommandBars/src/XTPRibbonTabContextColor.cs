/*
 * Context tab colors numbered 0 to 7 with no gaps. Zero means no color and is the default value,
 * so only 1 to 7 name an actual color.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-DFB4-4659-B71C-7C0AA488EB95")]
    public enum XTPRibbonTabContextColor {
        
        xtpRibbonTabContextColorNone = 0,
        
        xtpRibbonTabContextColorBlue = 1,
        
        xtpRibbonTabContextColorYellow = 2,
        
        xtpRibbonTabContextColorGreen = 3,
        
        xtpRibbonTabContextColorRed = 4,
        
        xtpRibbonTabContextColorPurple = 5,
        
        xtpRibbonTabContextColorCyan = 6,
        
        xtpRibbonTabContextColorOrange = 7,
    }
}
