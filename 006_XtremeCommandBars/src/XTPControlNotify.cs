/*
 * Notification codes for edit, combo, gallery and tab controls. The XTP_CBN values equal the Win32
 * CBN_ codes (CBN_DROPDOWN is 7), and the SETFOCUS, KILLFOCUS and CHANGE values equal the EN_
 * codes 0x100, 0x200 and 0x300. The spin, buddy and gallery codes run from 4104 to 4117, with 4107
 * to 4111 unused.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-B517-400F-AFE9-930DAD63776A")]
    public enum XTPControlNotify {
        
        XTP_EN_SPINUP = 4104,
        
        XTP_EN_SPINDOWN = 4105,
        
        XTP_EN_BUDDYBUTTONCLICK = 4106,
        
        XTP_GN_PREVIEWSTART = 4112,
        
        XTP_GN_PREVIEWCANCEL = 4113,
        
        XTP_GN_PREVIEWAPPLY = 4114,
        
        XTP_GN_PREVIEWCHANGE = 4115,
        
        XTP_GN_STARTDRAG = 4116,
        
        XTP_GN_SELCHANGE = 4117,
        
        XTP_EN_CHANGE = 768,
        
        XTP_EN_SETFOCUS = 256,
        
        XTP_EN_KILLFOCUS = 512,
        
        XTP_CBN_EDITCHANGE = 5,
        
        XTP_CBN_SETFOCUS = 3,
        
        XTP_CBN_KILLFOCUS = 4,
        
        XTP_CBN_CLOSEUP = 8,
        
        XTP_CBN_DROPDOWN = 7,
        
        XTP_BS_TABCHANGED = 4352,
    }
}
