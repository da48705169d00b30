/// <summary>
/// A four-field uint record, a decoder contract yielding pairs per char, and path segment kinds.
/// </summary>
internal struct UInt32Quad {
    public uint First;
    public uint Second;
    public uint Third;
    public uint Fourth;
}

internal interface ICharacterDecoder {
    System.Collections.Generic.IEnumerable<c_e<char, c_kp>> Decode(byte[] data);
}

internal enum SegmentKind {
    Move,
    Line,
    Curve,
    Close,
}
