/// <summary>
/// TIFF sample layout: Contig is 1, Separate 2, and Unknown 0 is the default.
/// </summary>
internal enum TiffPlanarConfig {
    Unknown = 0,
    Contig = 1,
    Separate = 2,
}
