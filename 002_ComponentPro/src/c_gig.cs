/// <summary>
/// Byte reading contracts, one sequential with lookahead and one positional, plus a tag value
/// record with a count and raw bytes.
/// </summary>
internal interface IByteReader {
    bool EndOfFile {
        get;
    }

    byte Peek(int offset = 0);
    byte Read();
}

internal interface IRandomAccessReader {
    long Read(long position, byte[] buffer, int offset, int count);
}

internal struct TiffTagValue {
    public c_km Info;
    public int Count;
    public byte[] Value;
}
