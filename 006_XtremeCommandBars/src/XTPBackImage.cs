/*
 * Names fifteen background pictures numbered 0 to 14 with no gaps. Zero means no image, so
 * default(XTPBackImage) is XTPNone.
 */
namespace XtremeCommandBars {
    using System.Runtime.InteropServices;
    
    
    [Guid("C0DE1930-9B81-4BD7-A10A-78835F63F82E")]
    public enum XTPBackImage {
        
        XTPNone = 0,
        
        XTPCalligraphy = 1,
        
        XTPCirclesAndStripes = 2,
        
        XTPCircuit = 3,
        
        XTPClouds = 4,
        
        XTPDoodleCircles = 5,
        
        XTPDoodleDiamonds = 6,
        
        XTPGeometry = 7,
        
        XTPLunchBox = 8,
        
        XTPSchoolSupplies = 9,
        
        XTPSpring = 10,
        
        XTPStars = 11,
        
        XTPStraws = 12,
        
        XTPTreeRings = 13,
        
        XTPUnderWater = 14,
    }
}
