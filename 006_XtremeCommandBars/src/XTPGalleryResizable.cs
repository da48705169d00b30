/*
 * Two bits; combining them, 1 | 2 = 3, allows resizing in both width and height.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-FE83-44AB-A438-7A09F20D2304")]
    public enum XTPGalleryResizable {
        
        xtpAllowResizeWidth = 1,
        
        xtpAllowResizeHeight = 2,
    }
}
