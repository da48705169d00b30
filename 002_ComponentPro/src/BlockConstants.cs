/// <summary>
/// Size and count constants for a block-based routine: bits per byte, rounds, block and word sizes.
/// </summary>
internal static class BlockConstants {
    public const int BitsPerByte = 8;
    public const int RoundCount = 8;
    public const int BlockSize = 64;
    public const int WordSize = 4;
}
