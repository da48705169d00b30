/// <summary>
/// Alignment options with implicit values 0 to 3; Left is the default.
/// </summary>
internal enum TextAlignment {
    Left,
    Center,
    Right,
    Justify,
}
