/*
 * Three text orientations, where 0, the default value, means automatic rather than a fixed
 * direction.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-64C7-4904-B4EC-A93EE72964EE")]
    public enum XTPBarTextOrientation {
        
        xtpBarTextAuto = 0,
        
        xtpBarTextVertical = 1,
        
        xtpBarTextHorizontal = 2,
    }
}
