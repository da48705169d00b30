/// <summary>
/// Data access and decoding contracts: an indexed data provider, a stream-based decoder, and a
/// range decoder built on it.
/// </summary>
internal interface IDataProvider {
    byte[] GetData(int index);
    byte[] GetRawData(int index);
    c_cc GetItem(string name);
}

internal interface IDecoder {
    void SetStream(System.IO.Stream stream);
    void ReleaseStream();
    void Initialize();
    byte ReadByte(int index);
    uint DecodeBits(int count, uint low, uint high);
    uint GetValue();
}

/// <summary>
/// IRangeDecoder extends IDecoder, so an implementation must also supply the stream, initialization
/// and bit-decoding members.
/// </summary>
internal interface IRangeDecoder : IDecoder {
    void Decode(uint start, uint size, uint total, uint scale);
    uint DecodeSymbol(uint[] frequencies);
    void DecodeDirect(uint count);
}
