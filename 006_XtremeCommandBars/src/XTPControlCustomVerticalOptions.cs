/*
 * Three options numbered 0 to 2. Unlike every other enum shown here, it carries no Guid attribute.
 */
namespace XtremeCommandBars {
    public enum XTPControlCustomVerticalOptions {
        
        xtpVerticalHide = 0,
        
        xtpVerticalShow = 1,
        
        xtpVerticalButton = 2,
    }
}
