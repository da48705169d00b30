/*
 * Holds a single style bit, 4194304 (2 to the 22nd), for ModifyStyle's add and remove masks.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-98A5-4403-98ED-1A224CBEAF22")]
    public enum XTPCommandBarStyle {
        
        XTP_CBRS_GRIPPER = 4194304,
    }
}
