/*
 * Holds only two distinct values: Office2013Style and Office2016Style are both 1, so they compare
 * equal.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-E030-4CD7-A5CC-813DAC29C611")]
    public enum XTPRibbonBackstageStyle {
        
        xtpRibbonBackstageOffice2010Style = 0,
        
        xtpRibbonBackstageOffice2013Style = 1,
        
        xtpRibbonBackstageOffice2016Style = 1,
    }
}
