/*
 * Five image states numbered 0 to 4, where normal is 0 and therefore the default value.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-5DA5-48E6-AA90-433DF9926E69")]
    public enum XTPImageState {
        
        xtpImageNormal = 0,
        
        xtpImageDisabled = 1,
        
        xtpImageHot = 2,
        
        xtpImageChecked = 3,
        
        xtpImagePressed = 4,
    }
}
