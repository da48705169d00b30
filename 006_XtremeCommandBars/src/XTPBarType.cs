/*
 * Four bar kinds numbered 0 to 3. The menu bar is 0, so default(XTPBarType) is the menu bar.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-60B9-472F-8ED0-50225CDF88BB")]
    public enum XTPBarType {
        
        xtpBarTypeMenuBar = 0,
        
        xtpBarTypeNormal = 1,
        
        xtpBarTypePopup = 2,
        
        xtpBarTypeRibbon = 3,
    }
}
