/// <summary>
/// Enums for TIFF JPEG process, JPEG table mode and old-style subfile type.
/// </summary>
internal enum TiffJpegProc {
    Baseline = 1,
    Lossless = 14,
}

internal enum TiffJpegTablesMode {
    None = 0,
    Quant = 1,
    Huff = 2,
}

internal enum TiffOFileType {
    Image = 1,
    ReducedImage = 2,
    Page = 3,
}
