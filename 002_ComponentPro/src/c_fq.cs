/// <summary>
/// Fixed pieces of the TIFF format: the eight-byte file header, the numeric tag codes that appear
/// in directory entries together with internal codes above 65535, the field data types, and small
/// bit indexes named after fields. Tag and type numbers follow TIFF numbering, so changing one
/// makes it disagree with the codes stored in files.
/// </summary>
internal struct TiffHeader {
    /// <summary>
    /// The three sizes add up: 2 + 2 + 4 = 8 = SizeInBytes, in the same order as the fields Magic,
    /// Version and DirectoryOffset.
    /// </summary>
    public const int MagicSize = 2;
    public const int VersionSize = 2;
    public const int DirectoryOffsetSize = 4;
    public const int SizeInBytes = 8;
    public short Magic;
    public short Version;
    /// <summary>
    /// DirectoryOffset is unsigned 32-bit, so it can reach offsets up to 4,294,967,295 bytes, the
    /// classic TIFF range.
    /// </summary>
    public uint DirectoryOffset;
}

/// <summary>
/// Codes below 65536 are TIFF directory-entry tag numbers; the enum is int so it can also hold the
/// larger internal codes listed later.
/// </summary>
internal enum TiffTag : int {
    Ignore = 0,
    NewSubFileType = 254,
    SubFileType = 255,
    ImageWidth = 256,
    ImageLength = 257,
    BitsPerSample = 258,
    /// <summary>
    /// The Compression tag's stored value is one of the TiffCompression codes.
    /// </summary>
    Compression = 259,
    Photometric = 262,
    Thresholding = 263,
    CellWidth = 264,
    CellLength = 265,
    FillOrder = 266,
    DocumentName = 269,
    ImageDescription = 270,
    Make = 271,
    Model = 272,
    /// <summary>
    /// StripOffsets and StripByteCounts hold one entry per strip at matching indexes; with
    /// ImageLength 100 and RowsPerStrip 16 there are ceil(100 / 16) = 7 strips.
    /// </summary>
    StripOffsets = 273,
    Orientation = 274,
    SamplesPerPixel = 277,
    RowsPerStrip = 278,
    StripByteCounts = 279,
    MinSampleValue = 280,
    MaxSampleValue = 281,
    /// <summary>
    /// XResolution and YResolution are Rational values in the unit named by ResolutionUnit, whose
    /// codes are TiffResolutionUnit.
    /// </summary>
    XResolution = 282,
    YResolution = 283,
    /// <summary>
    /// PlanarConfig takes TiffPlanarConfig codes: 1 keeps all samples of a pixel together, 2 puts
    /// each sample in its own plane with its own strips.
    /// </summary>
    PlanarConfig = 284,
    PageName = 285,
    XPosition = 286,
    YPosition = 287,
    FreeOffsets = 288,
    FreeByteCounts = 289,
    GrayResponseUnit = 290,
    GrayResponseCurve = 291,
    /// <summary>
    /// Group3Options and T4Options, like Group4Options and T6Options, are alias pairs with equal
    /// values, so either name matches the same entry.
    /// </summary>
    Group3Options = 292,
    T4Options = 292,
    Group4Options = 293,
    T6Options = 293,
    ResolutionUnit = 296,
    PageNumber = 297,
    ColorResponseUnit = 300,
    TransferFunction = 301,
    Software = 305,
    DateTime = 306,
    Artist = 315,
    HostComputer = 316,
    /// <summary>
    /// Predictor takes TiffPredictor codes.
    /// </summary>
    Predictor = 317,
    WhitePoint = 318,
    PrimaryChromaticities = 319,
    ColorMap = 320,
    HalftoneHints = 321,
    /// <summary>
    /// Tiles replace strips: with ImageWidth 1000 and TileWidth 256, one row holds ceil(1000 / 256)
    /// = 4 tiles, each with its own offset and byte count.
    /// </summary>
    TileWidth = 322,
    TileLength = 323,
    TileOffsets = 324,
    TileByteCounts = 325,
    BadFaxLines = 326,
    CleanFaxData = 327,
    ConsecutiveBadFaxLines = 328,
    /// <summary>
    /// SubIfd, like ExifIfd, GpsIfd and InteroperabilityIfd below, holds offsets of further
    /// directories rather than image data.
    /// </summary>
    SubIfd = 330,
    InkSet = 332,
    InkNames = 333,
    NumberOfInks = 334,
    DotRange = 336,
    TargetPrinter = 337,
    /// <summary>
    /// ExtraSamples entries use TiffExtraSample codes.
    /// </summary>
    ExtraSamples = 338,
    SampleFormat = 339,
    SMinSampleValue = 340,
    SMaxSampleValue = 341,
    ClipPath = 343,
    XClipPathUnits = 344,
    YClipPathUnits = 345,
    Indexed = 346,
    JpegTables = 347,
    OpiProxy = 351,
    JpegProc = 512,
    JpegIfOffset = 513,
    JpegIfByteCount = 514,
    JpegRestartInterval = 515,
    JpegLosslessPredictors = 517,
    JpegPointTransform = 518,
    JpegQTables = 519,
    JpegDcTables = 520,
    JpegAcTables = 521,
    YCbCrCoefficients = 529,
    YCbCrSubsampling = 530,
    YCbCrPositioning = 531,
    ReferenceBlackWhite = 532,
    XmlPacket = 700,
    /// <summary>
    /// From 32768 upward the codes lie in the TIFF private-tag range rather than the baseline set.
    /// </summary>
    OpiImageId = 32781,
    RefPts = 32953,
    RegionTackPoint = 32954,
    RegionWarpCorners = 32955,
    RegionAffine = 32956,
    Matteing = 32995,
    DataType = 32996,
    ImageDepth = 32997,
    TileDepth = 32998,
    PixarImageFullWidth = 33300,
    PixarImageFullLength = 33301,
    PixarTextureFormat = 33302,
    PixarWrapModes = 33303,
    PixarFovCot = 33304,
    PixarMatrixWorldToScreen = 33305,
    PixarMatrixWorldToCamera = 33306,
    WriterSerialNumber = 33405,
    Copyright = 33432,
    RichTiffIptc = 33723,
    It8Site = 34016,
    It8ColorSequence = 34017,
    It8Header = 34018,
    It8RasterPadding = 34019,
    It8BitsPerRunLength = 34020,
    It8BitsPerExtendedRunLength = 34021,
    It8ColorTable = 34022,
    It8ImageColorIndicator = 34023,
    It8BkgColorIndicator = 34024,
    It8ImageColorValue = 34025,
    It8BkgColorValue = 34026,
    It8PixelIntensityRange = 34027,
    It8TransparencyIndicator = 34028,
    It8ColorCharacterization = 34029,
    It8HcUsage = 34030,
    It8TrapIndicator = 34031,
    It8CmykEquiv = 34032,
    FrameCount = 34232,
    Photoshop = 34377,
    ExifIfd = 34665,
    IccProfile = 34675,
    JbigOptions = 34750,
    GpsIfd = 34853,
    FaxRecvParams = 34908,
    FaxSubAddress = 34909,
    FaxRecvTime = 34910,
    FaxDcs = 34911,
    /// <summary>
    /// StoNits is written before FedexEdr although its code is larger; declaration order does not
    /// change values, and Enum.GetValues returns members sorted by value.
    /// </summary>
    StoNits = 37439,
    FedexEdr = 34929,
    InteroperabilityIfd = 40965,
    DngVersion = 50706,
    DngBackwardVersion = 50707,
    UniqueCameraModel = 50708,
    LocalizedCameraModel = 50709,
    CfaPlaneColor = 50710,
    CfaLayout = 50711,
    LinearizationTable = 50712,
    BlackLevelRepeatDim = 50713,
    BlackLevel = 50714,
    BlackLevelDeltaH = 50715,
    BlackLevelDeltaV = 50716,
    WhiteLevel = 50717,
    DefaultScale = 50718,
    DefaultCropOrigin = 50719,
    DefaultCropSize = 50720,
    ColorMatrix1 = 50721,
    ColorMatrix2 = 50722,
    CameraCalibration1 = 50723,
    CameraCalibration2 = 50724,
    ReductionMatrix1 = 50725,
    ReductionMatrix2 = 50726,
    AnalogBalance = 50727,
    AsShotNeutral = 50728,
    AsShotWhiteXY = 50729,
    BaselineExposure = 50730,
    BaselineNoise = 50731,
    BaselineSharpness = 50732,
    BayerGreenSplit = 50733,
    LinearResponseLimit = 50734,
    CameraSerialNumber = 50735,
    LensInfo = 50736,
    ChromaBlurRadius = 50737,
    AntiAliasStrength = 50738,
    ShadowScale = 50739,
    DngPrivateData = 50740,
    MakerNoteSafety = 50741,
    CalibrationIlluminant1 = 50778,
    CalibrationIlluminant2 = 50779,
    BestQualityScale = 50780,
    RawDataUniqueId = 50781,
    OriginalRawFileName = 50827,
    OriginalRawFileData = 50828,
    ActiveArea = 50829,
    MaskedAreas = 50830,
    AsShotIccProfile = 50831,
    AsShotPreProfileMatrix = 50832,
    CurrentIccProfile = 50833,
    CurrentPreProfileMatrix = 50834,
    /// <summary>
    /// DcsHueShiftValues is 65535, the largest code a 16-bit tag field can hold and equal to
    /// UInt16Limits.Max.
    /// </summary>
    DcsHueShiftValues = 65535,
    /// <summary>
    /// From FaxMode on, codes exceed 65535 and cannot appear in a 16-bit directory-entry tag field,
    /// so they can only name settings held by the code itself.
    /// </summary>
    FaxMode = 65536,
    JpegQuality = 65537,
    JpegColorMode = 65538,
    JpegTablesMode = 65539,
    FaxFillFunc = 65540,
    PixarLogDataFmt = 65549,
    DcsImagerType = 65550,
    DcsInterpMode = 65551,
    DcsBalanceArray = 65552,
    DcsCorrectMatrix = 65553,
    DcsGamma = 65554,
    DcsToeShoulderPts = 65555,
    DcsCalibrationFd = 65556,
    ZipQuality = 65557,
    PixarLogQuality = 65558,
    DcsClipRectangle = 65559,
    SgiLogDataFmt = 65560,
    SgiLogEncode = 65561,
    /// <summary>
    /// The Exif codes come after the internal ones in the listing but lie below 65536; in files
    /// they appear in the directory that ExifIfd points to.
    /// </summary>
    ExifExposureTime = 33434,
    ExifFNumber = 33437,
    ExifExposureProgram = 34850,
    ExifSpectralSensitivity = 34852,
    ExifIsoSpeedRatings = 34855,
    ExifOecf = 34856,
    ExifVersion = 36864,
    ExifDateTimeOriginal = 36867,
    ExifDateTimeDigitized = 36868,
    ExifComponentsConfiguration = 37121,
    ExifCompressedBitsPerPixel = 37122,
    ExifShutterSpeedValue = 37377,
    ExifApertureValue = 37378,
    ExifBrightnessValue = 37379,
    ExifExposureBiasValue = 37380,
    ExifMaxApertureValue = 37381,
    ExifSubjectDistance = 37382,
    ExifMeteringMode = 37383,
    ExifLightSource = 37384,
    ExifFlash = 37385,
    ExifFocalLength = 37386,
    ExifSubjectArea = 37396,
    ExifMakerNote = 37500,
    ExifUserComment = 37510,
    ExifSubSecTime = 37520,
    ExifSubSecTimeOriginal = 37521,
    ExifSubSecTimeDigitized = 37522,
    ExifFlashpixVersion = 40960,
    ExifColorSpace = 40961,
    ExifPixelXDimension = 40962,
    ExifPixelYDimension = 40963,
    ExifRelatedSoundFile = 40964,
    ExifFlashEnergy = 41483,
    ExifSpatialFrequencyResponse = 41484,
    ExifFocalPlaneXResolution = 41486,
    ExifFocalPlaneYResolution = 41487,
    ExifFocalPlaneResolutionUnit = 41488,
    ExifSubjectLocation = 41492,
    ExifExposureIndex = 41493,
    ExifSensingMethod = 41495,
    ExifFileSource = 41728,
    ExifSceneType = 41729,
    ExifCfaPattern = 41730,
    ExifCustomRendered = 41985,
    ExifExposureMode = 41986,
    ExifWhiteBalance = 41987,
    ExifDigitalZoomRatio = 41988,
    ExifFocalLengthIn35mmFilm = 41989,
    ExifSceneCaptureType = 41990,
    ExifGainControl = 41991,
    ExifContrast = 41992,
    ExifSaturation = 41993,
    ExifSharpness = 41994,
    ExifDeviceSettingDescription = 41995,
    ExifSubjectDistanceRange = 41996,
    ExifImageUniqueId = 42016,
}

/// <summary>
/// The enum is backed by short, matching the 16-bit type field of a TIFF directory entry.
/// </summary>
internal enum TiffType : short {
    /// <summary>
    /// NoType and Any share 0, so a zero type compares equal to both names.
    /// </summary>
    NoType = 0,
    Any = 0,
    /// <summary>
    /// Bytes per value: Byte, Ascii, SByte and Undefined 1; Short and SShort 2; Long, SLong, Float
    /// and Ifd 4; Rational, SRational and Double 8.
    /// </summary>
    Byte = 1,
    Ascii = 2,
    Short = 3,
    Long = 4,
    /// <summary>
    /// A Rational is two Longs, numerator then denominator, so 300/1 takes 8 bytes.
    /// </summary>
    Rational = 5,
    SByte = 6,
    Undefined = 7,
    SShort = 8,
    SLong = 9,
    SRational = 10,
    Float = 11,
    Double = 12,
    /// <summary>
    /// Ifd, code 13, marks a value that is an offset to another directory.
    /// </summary>
    Ifd = 13,
}

/// <summary>
/// Small bit indexes named after fields, separate from TiffTag codes: Compression here is 7, while
/// TiffTag.Compression is 259.
/// </summary>
internal static class TiffFieldBit {
    /// <summary>
    /// Ignore and Pseudo share index 0, so they cannot be told apart by index alone.
    /// </summary>
    public const short Ignore = 0;
    public const short Pseudo = 0;
    /// <summary>
    /// Custom (65) and Codec (66) lie above the named field indexes, whose highest here is 49, and
    /// below Last (127).
    /// </summary>
    public const short Custom = 65;
    public const short Codec = 66;
    public const short Last = 127;

    /// <summary>
    /// SetLongs is an int count, not a short bit index like the constants around it.
    /// </summary>
    internal const int SetLongs = 4;
    /// <summary>
    /// The indexes are not contiguous (11 to 14, 21, 27 to 30 and others are unused here), so one
    /// cannot be derived from another's position.
    /// </summary>
    internal const short ImageDimensions = 1;
    internal const short TileDimensions = 2;
    internal const short Resolution = 3;
    internal const short Position = 4;
    internal const short SubFileType = 5;
    internal const short BitsPerSample = 6;
    internal const short Compression = 7;
    internal const short Photometric = 8;
    internal const short Thresholding = 9;
    internal const short FillOrder = 10;
    internal const short Orientation = 15;
    internal const short SamplesPerPixel = 16;
    internal const short RowsPerStrip = 17;
    internal const short MinSampleValue = 18;
    internal const short MaxSampleValue = 19;
    internal const short PlanarConfig = 20;
    internal const short ResolutionUnit = 22;
    internal const short PageNumber = 23;
    internal const short StripByteCounts = 24;
    internal const short StripOffsets = 25;
    internal const short ColorMap = 26;
    internal const short ExtraSamples = 31;
    internal const short SampleFormat = 32;
    internal const short SMinSampleValue = 33;
    internal const short SMaxSampleValue = 34;
    internal const short ImageDepth = 35;
    internal const short TileDepth = 36;
    internal const short HalftoneHints = 37;
    internal const short YCbCrSubsampling = 39;
    internal const short YCbCrPositioning = 40;
    internal const short RefBlackWhite = 41;
    internal const short TransferFunction = 44;
    internal const short InkNames = 46;
    internal const short SubIfd = 49;
}
