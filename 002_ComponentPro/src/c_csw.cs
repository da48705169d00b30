/// <summary>
/// Two small enums: an on/off toggle and a read-or-write access mode.
/// </summary>
internal enum ToggleState {
    Off = 0,
    On = 1,
}

internal enum AccessMode {
    Read = 0,
    Write = 1,
}
