using System;
using System.IO;

using ComponentPro.Documents.Filters;

/// <summary>
/// This class provides methods to encode and decode data using the ASCIIHexDecode filter.
/// </summary>
class c_sn : IPdfFilter
{
	/// <summary>
	/// Encodes the specified data using the ASCIIHexDecode filter, and returns the encoded data as a byte array.
	/// </summary>
	/// <param name="ignored1">Ignored.</param>
	/// <param name="data">An array of bytes to be encoded.</param>
	/// <returns>A byte array containing the encoded data.</returns>
	public byte[] Encode(PdfObject ignored1, byte[] data) {
		int length = data.Length;
		byte[] result = new byte[2 * length];
		int r = 0, w = 0;
		while (r < length) {
			byte b = data[r++];
			// 48 is '0' and 55 is 'A' minus 10, so 0x3C becomes "3C". No closing '>' is written.
			result[w++] = (byte)((b >> 4) + ((b >> 4) < 10 ? 48 : 55));
			result[w++] = (byte)((b & 15) + ((b & 15) < 10 ? 48 : 55));
		}
		return result;
	}

	public byte[] c_d0bd94b1(PdfObject ignored1, Stream ignored2, DecodeParameters ignored3)
	{
		throw new NotSupportedException();
	}

	/// <summary>
	/// Gets the name of the filter.
	/// </summary>
	/// <value>The name of the filter.</value>
	public string Name
	{
		get
		{
			return "ASCIIHexDecode";
		}
	}

	/// <summary>
	/// Decodes the specified data using the ASCIIHexDecode filter, and returns the decoded data as a byte array.
	/// </summary>
	/// <param name="ignored1">Ignored.</param>
	/// <param name="data">An array of bytes to be decoded.</param>
	/// <param name="ignored2">Ignored.</param>
	/// <returns>A byte array containing the decoded data.</returns>
	public byte[] Decode(PdfObject ignored1, byte[] data, DecodeParameters ignored2)
	{
		data = c_gy.c_e543e1ec(data);
		int length = data.Length;
		if (length % 2 == 1)
		{
			// An odd digit count is padded with '0', so a final "A" decodes to 0xA0.
			Array.Resize(ref data, ++length);
			data[length - 1] = (byte)'0';
		}

		length >>= 1;
		byte[] result = new byte[length];
		int r = 0, w = 0;
		while (r < length)
		{
			byte b1 = data[w++];
			byte b2 = data[w++];
			// Digits above '9' are mapped as uppercase 'A' to 'F'.
			result[r++] = (byte)(
				((b1 > '9' ? b1 - 'A' + 10 : b1 - '0') << 4) + 
				(b2 > '9' ? b2 - 'A' + 10 : b2 - '0')
				);
		}
		return result;
	}
}
