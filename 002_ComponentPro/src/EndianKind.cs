/// <summary>
/// Byte order choice; Little is 0, so it is the default value.
/// </summary>
internal enum EndianKind {
    Little = 0,
    Big = 1,
}
