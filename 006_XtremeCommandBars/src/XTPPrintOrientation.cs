/*
 * Portrait is 1 and landscape is 2. default(XTPPrintOrientation) is 0, which names neither.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-0C2F-42A5-9E16-C9E042B6E005")]
    public enum XTPPrintOrientation {
        
        xtpOrientationPortrait = 1,
        
        xtpOrientationLandscape = 2,
    }
}
