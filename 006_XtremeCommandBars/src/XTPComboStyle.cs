/*
 * Two combo styles: 0 for the normal combo and 1 for the label style.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-F635-46F2-8DDF-8A57EDB13A95")]
    public enum XTPComboStyle {
        
        xtpComboNormal = 0,
        
        xtpComboLabel = 1,
    }
}
