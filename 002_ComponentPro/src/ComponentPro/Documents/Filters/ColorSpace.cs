/*
 * Public color space kinds; Undefined is 0, so it is the default value.
 */
namespace ComponentPro.Documents.Filters {
    public enum ColorSpace : int {
        Undefined = 0,
        Gray = 1,
        RGB = 2,
        CMYK = 3,
        Indexed = 4,
        ICCBased = 5,
        Pattern = 6,
        Separation = 7,
    }
}
