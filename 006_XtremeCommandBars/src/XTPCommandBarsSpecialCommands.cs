/*
 * Names fixed command ids. The listing order is not numeric: 9604 and 9607 come first, then five
 * ids from 9122 to 9159, then 35000 to 35002, then 59392, and last 35003.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-9F1F-4BA8-8943-8AC219C9E80F")]
    public enum XTPCommandBarsSpecialCommands {
        
        XTP_ID_RIBBONCONTROLTAB = 9604,
        
        XTP_ID_RIBBONCUSTOMIZE = 9607,
        
        XTP_ID_CUSTOMIZE_ADDORREMOVE = 9122,
        
        XTP_ID_CUSTOMIZE_RESET = 9123,
        
        XTP_ID_TOOLBAR_EXPAND = 9148,
        
        XTP_ID_TOOLBAR_HIDE = 9149,
        
        XTP_ID_WORKSPACE_CANCEL = 9159,
        
        XTP_ID_WINDOWLIST = 35000,
        
        XTP_ID_CUSTOMIZE = 35001,
        
        XTP_ID_WORKSPACE_ACTIONS = 35002,
        
        XTP_ID_TOOLBARLIST = 59392,
        
        XTP_ID_FILE_MRU = 35003,
    }
}
