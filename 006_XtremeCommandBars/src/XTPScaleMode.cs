/*
 * Three scale modes, 0 to 2, with automatic at 0 as the default value.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-5DA5-48E6-AA90-433DF9922339")]
    public enum XTPScaleMode {
        
        xtpScaleAuto = 0,
        
        xtpScalePixel = 1,
        
        xtpScaleTwip = 2,
    }
}
