/*
 * Names animation kinds 0 to 5. The default value 0 is the Windows default, and no animation is
 * the last value, 5, not 0.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-7080-4CEF-A435-2A54421BD592")]
    public enum XTPAnimationType {
        
        xtpAnimateWindowsDefault = 0,
        
        xtpAnimateRandom = 1,
        
        xtpAnimateUnfold = 2,
        
        xtpAnimateSlide = 3,
        
        xtpAnimateFade = 4,
        
        xtpAnimateNone = 5,
    }
}
