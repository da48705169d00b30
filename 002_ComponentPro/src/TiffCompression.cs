/// <summary>
/// Maps TIFF compression codes to names; CcittT4 and CcittT6 share values with CcittFax3 and
/// CcittFax4, so Enum.ToString on 3 or 4 may return either name of the pair.
/// </summary>
internal enum TiffCompression : int {
    None = 1,
    CcittRle = 2,
    CcittFax3 = 3,
    CcittT4 = 3,
    CcittFax4 = 4,
    CcittT6 = 4,
    Lzw = 5,
    OJpeg = 6,
    Jpeg = 7,
    Next = 32766,
    CcittRleW = 32771,
    PackBits = 32773,
    ThunderScan = 32809,
    It8CtPad = 32895,
    It8Lw = 32896,
    It8Mp = 32897,
    It8Bl = 32898,
    PixarFilm = 32908,
    PixarLog = 32909,
    Deflate = 32946,
    AdobeDeflate = 8,
    Dcs = 32947,
    Jbig = 34661,
    SgiLog = 34676,
    SgiLog24 = 34677,
    Jp2000 = 34712,
}
