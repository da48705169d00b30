/// <summary>
/// Page layout choices numbered 0 to 6, with None as the default.
/// </summary>
internal enum PageLayoutKind {
    None = 0,
    SinglePage = 1,
    OneColumn = 2,
    TwoColumnLeft = 3,
    TwoColumnRight = 4,
    TwoPageLeft = 5,
    TwoPageRight = 6,
}
