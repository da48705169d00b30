/// <summary>
/// Enums for parser positions and for a three-step loading status.
/// </summary>
internal enum ParseState {
    Start,
    Name,
    Value,
    Delimiter,
    End,
}

internal enum LoadState {
    NotLoaded,
    Loading,
    Loaded,
}
