using System.IO;
using System.IO.Compression;

/// <summary>
/// Inflates a zlib (RFC 1950) stream: skips the two header bytes and inflates the deflate data
/// after them. The Adler-32 trailer is not checked.
/// </summary>
internal class c_gm : DeflateStream
{
	public c_gm(Stream input) : base(SkipHeader(input), CompressionMode.Decompress)
	{
	}

	private static Stream SkipHeader(Stream input)
	{
		int cmf = input.ReadByte();
		int flags = input.ReadByte();
		if (cmf < 0 || flags < 0 || (cmf & 0x0F) != 8 || ((cmf << 8) + flags) % 31 != 0)
		{
			throw new InvalidDataException("The data is not a zlib stream.");
		}
		return input;
	}
}
