/// <summary>
/// TIFF option enums for print flags, file type, fill order, response units, fax options, inks,
/// JPEG color, extra samples, chroma positioning, predictor, resolution unit, sample format and
/// thresholding, plus render flags and font name strings.
/// </summary>
[System.Flags]
internal enum TiffPrintFlags {
    None = 0,
    /// <summary>
    /// Strips and Curves have no explicit values, so they take 1 and 2 after None and stay distinct
    /// bits.
    /// </summary>
    Strips,
    Curves,
    Colormap = 4,
    JpegQTables = 256,
    JpegAcTables = 512,
    JpegDcTables = 512,
}

internal enum TiffFileType {
    ReducedImage = 1,
    Page = 2,
    Mask = 4,
}

internal enum TiffFillOrder {
    MsbToLsb = 1,
    LsbToMsb = 2,
}

internal enum TiffGrayResponseUnit {
    Tenths = 1,
    Hundredths = 2,
    Thousandths = 3,
    TenThousandths = 4,
    HundredThousandths = 5,
}

/// <summary>
/// Unknown is -1, outside the option bits 1, 2 and 4, so it cannot equal any combination of them.
/// </summary>
internal enum TiffGroup3Options {
    Unknown = -1,
    Encoding2D = 1,
    Uncompressed = 2,
    FillBits = 4,
}

internal enum TiffCleanFaxData {
    Clean = 0,
    Regenerated = 1,
    Unclean = 2,
}

internal enum TiffInkSet {
    Cmyk = 1,
    MultiInk = 2,
}

internal enum TiffJpegColorMode {
    Raw = 0,
    Rgb = 1,
}

/// <summary>
/// RenderFlags lacks [Flags], but Fill 1, Stroke 2 and Clip 4 are separate bits, so Fill | Stroke
/// is 3 and keeps both.
/// </summary>
internal enum RenderFlags {
    None = 0,
    Stroke = 2,
    Fill = 1,
    Clip = 4,
}

internal enum TiffExtraSample {
    Unspecified = 0,
    AssociatedAlpha = 1,
    UnassociatedAlpha = 2,
}

internal enum TiffYCbCrPosition {
    Centered = 1,
    Cosited = 2,
}

internal enum TiffFaxMode {
    Classic = 0,
    NoRtc = 1,
    NoEol = 2,
    ByteAlign = 4,
    WordAlign = 8,
    /// <summary>
    /// ClassF shares 1 with NoRtc, so the two compare equal and a value of 1 may print as either
    /// name.
    /// </summary>
    ClassF = 1,
}

internal static class FontNames {
    public const int BoldWeight = 700;
    public const string Black = "black";
    public const string Bold = "bold";
    public const string Italic = "italic";
    public const string Oblique = "oblique";
    public const string NotDef = ".notdef";
}

internal enum TiffPredictor {
    None = 1,
    Horizontal = 2,
    FloatingPoint = 3,
}

internal enum TiffResolutionUnit {
    None = 1,
    Inch = 2,
    Centimeter = 3,
}

internal enum TiffSampleFormat {
    UInt = 1,
    Int = 2,
    IeeeFp = 3,
    Void = 4,
    ComplexInt = 5,
    ComplexIeeeFp = 6,
}

internal enum TiffThreshold {
    BiLevel = 1,
    Halftone = 2,
    ErrorDiffuse = 3,
}
