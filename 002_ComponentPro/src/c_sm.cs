using System;

using ComponentPro.Documents.Filters;

/// <summary>
/// This class provides methods to encode and decode data using the ASCII85Decode filter.
/// </summary>
class c_sm : IPdfFilter
{
	/// <summary>
	/// Encodes the specified data using the ASCII85Decode filter, and returns the encoded data as a byte array.
	/// </summary>
	/// <param name="ignored1">Ignored.</param>
	/// <param name="data">An array of bytes to be encoded.</param>
	/// <returns>A byte array containing the encoded data.</returns>
	public byte[] Encode(PdfObject ignored1, byte[] data)
	{
		// Each 4-byte group becomes five base-85 digits from '!' to 'u', and an all-zero group
		// becomes 'z'. A trailing group of n bytes gives n + 1 digits, and the output ends with
		// "~>".
		int length = data.Length;
		int len4 = length / 4;
		int mod = length - len4 * 4;
		// Sized as if no group collapsed to 'z'; for example, 6 bytes need 5 + 3 + 2 = 10. The
		// array is trimmed afterwards.
		byte[] result = new byte[len4 * 5 + (mod == 0 ? 0 : mod + 1) + 2];
		int r = 0, w = 0;
		for (int i = 0 ; i < len4 ; i++) {
			uint bin = (uint)(data[r++] << 24) + (uint)(data[r++] << 16) + (uint)(data[r++] << 8) + data[r++];
			if (bin == 0) {
				result[w++] = 122;
			} else {
				byte byte5 = (byte)(bin % 85 + 33);
				bin /= 85;
				byte byte4 = (byte)(bin % 85 + 33);
				bin /= 85;
				byte byte3 = (byte)(bin % 85 + 33);
				bin /= 85;
				byte byte2 = (byte)(bin % 85 + 33);
				bin /= 85;
				byte byte1 = (byte)(bin + 33);
				result[w++] = byte1;
				result[w++] = byte2;
				result[w++] = byte3;
				result[w++] = byte4;
				result[w++] = byte5;
			}
		}
		if (mod == 1) {
			uint bin = (uint)(data[r] << 24);
			// Divides by 85^3 to drop the three low digits that are not written. The 2- and 3-byte
			// cases divide by 85^2 and 85.
			bin /= 614125;
			byte byte3 = (byte)(bin % 85 + 33);
			bin /= 85;
			byte byte2 = (byte)(bin + 33);
			result[w++] = byte2;
			result[w++] = byte3;
		} else if (mod == 2) {
			uint bin = (uint)(data[r++] << 24) + (uint)(data[r] << 16);
			bin /= 7225;
			byte byte4 = (byte)(bin % 85 + 33);
			bin /= 85;
			byte byte3 = (byte)(bin % 85 + 33);
			bin /= 85;
			byte byte2 = (byte)(bin + 33);
			result[w++] = byte2;
			result[w++] = byte3;
			result[w++] = byte4;
		} else if (mod == 3) {
			uint bin = (uint)(data[r++] << 24) + (uint)(data[r++] << 16) + (uint)(data[r] << 8);
			bin /= 85;
			byte byte4 = (byte)(bin % 85 + 33);
			bin /= 85;
			byte byte3 = (byte)(bin % 85 + 33);
			bin /= 85;
			byte byte2 = (byte)(bin % 85 + 33);
			bin /= 85;
			byte byte1 = (byte)(bin + 33);
			result[w++] = byte1;
			result[w++] = byte2;
			result[w++] = byte3;
			result[w++] = byte4;
		}
		result[w++] = 126;
		result[w++] = 62;

		if (w < result.Length) {
			Array.Resize(ref result, w);
		}

		return result;
	}

	/// <summary>
	/// Decodes the specified data using the ASCII85Decode filter, and returns the decoded data as a byte array.
	/// </summary>
	/// <param name="ignored1">Ignored.</param>
	/// <param name="data">An array of bytes to be decoded.</param>
	/// <param name="ignored2">Ignored.</param>
	/// <returns>A byte array containing the decoded data.</returns>
	public byte[] Decode(PdfObject ignored1, byte[] data, DecodeParameters ignored2)
	{
		// This first pass compacts the array in place, so the caller's data is overwritten. Only
		// '!' to 'u' and 'z' are kept, reading stops at "~>", and input with no "~>" throws.
		int length = data.Length;
		int i, z = 0, zeros = 0;
		for (i = 0, z = 0 ; i < length ; i++) {
			char ch = (char)data[i];
			if (ch >= '!' && ch <= 'u') {
				data[z++] = (byte)ch; 
			} else if (ch == 'z') {
				data[z++] = (byte)ch; 
				zeros++;
			} else if (ch == '~') {
				if (data[i + 1] == 62) { // 62 is '>'
					break;
				} else {
					throw new ArgumentException("Illegal character.", "data");
				}
			}
		}
		if (i == length) {
			throw new ArgumentException("Illegal character.", "data");
		}

		length = z;
		// Output is 4 bytes per 'z' or full group, plus mod - 1 for a trailing partial group. For
		// example, 12 digits give 8 + 1 = 9 bytes. A single leftover digit is invalid.
		int ssz = length - zeros;
		int l = 4 * (zeros + ssz / 5);
		int mod = ssz % 5;
		if (mod == 1) {
			throw new InvalidOperationException("Illegal character.");
		}
		if (mod != 0) {
			l += mod - 1;
		}
		byte[] result = new byte[l];
		z = 0;
		for (i = 0 ; i < length && (data[i] == 'z' || i + 4 < length) ; ) {
			char ch = (char)data[i];
			if (ch == 'z') {
				i++;
				z += 4;
			} else {
				uint bin = (uint)((data[i++] - 33) * 52200625 + (data[i++] - 33) * 614125 + (data[i++] - 33) * 7225 + (data[i++] - 33) * 85) + (uint)(data[i++] - 33);
				result[z++] = (byte)(bin >> 24);
				result[z++] = (byte)(bin >> 16);
				result[z++] = (byte)(bin >> 8);
				result[z++] = (byte)(bin);
			}
		}
		// Partial groups are truncated when encoded, so the decoded value can fall short, and one
		// is added to the last kept byte to make up for it. For 3 and 4 digits, the value is
		// re-encoded and raised only if its digits differ from the input.
		if (mod == 2) {
			uint bin = (uint)(data[i++] - 33) * 52200625 + (uint)(data[i] - 33) * 614125;
			if (bin != 0) {
				bin += 1 << 24;
			}
			result[z] = (byte)(bin >> 24);
		} else if (mod == 3) {
			int ii = i;
			uint bin = (uint)((data[i++] - 33) * 52200625) + (uint)(data[i++] - 33) * 614125 + (uint)(data[i] - 33) * 7225;
			if (bin != 0) {
				bin &= 0xFFFF0000;
				uint bin2 = bin / 7225;
				byte byte3 = (byte)(bin2 % 85 + 33);
				bin2 /= 85;
				byte byte2 = (byte)(bin2 % 85 + 33);
				bin2 /= 85;
				byte byte1 = (byte)(bin2 % 85 + 33);

				if (byte1 != data[ii] || byte2 != data[ii + 1] || byte3 != data[ii + 2]) {
					bin += 1 << 16;
				}
			}

			result[z++] = (byte)(bin >> 24);
			result[z] = (byte)(bin >> 16);
		} else if (mod == 4) {
			int ii = i;
			uint bin = (uint)((data[i++] - 33) * 52200625 + (data[i++] - 33) * 614125) + (uint)(data[i++] - 33) * 7225 + (uint)(data[i] - 33) * 85;
			if (bin != 0) {
				bin &= 0xFFFFFF00;
				uint bin2 = bin / 85;
				byte byte4 = (byte)(bin2 % 85 + 33);
				bin2 /= 85;
				byte byte3 = (byte)(bin2 % 85 + 33);
				bin2 /= 85;
				byte byte2 = (byte)(bin2 % 85 + 33);
				bin2 /= 85;
				byte byte1 = (byte)(bin2 % 85 + 33);

				if (byte1 != data[ii] || byte2 != data[ii + 1] || byte3 != data[ii + 2] || byte4 != data[ii + 3]) {
					bin += 1 << 8;
				}
			}
			result[z++] = (byte)(bin >> 24);
			result[z++] = (byte)(bin >> 16);
			result[z] = (byte)(bin >> 8);
		}
		return result;
	}

	/// <summary>
	/// Gets the name of the filter.
	/// </summary>
	/// <value>The name of the filter.</value>
	public string Name {
		get {
			return "ASCII85Decode";
		}
	}
}
