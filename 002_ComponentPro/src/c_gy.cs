/*
 * Byte helpers for binary parsing: reading up to four bytes as a big-endian integer, stripping
 * whitespace bytes and writing an int low byte first. The read methods pad short input with
 * leading zeros so the value is unchanged, and report -1 when the input cannot be read.
 */
using System.Collections.Generic;

internal static class c_gy
{
	public const int a = 4;

	public static char c_3e10b910(int value)
	{
		return (char)value;
	}

	public static int c_f9dcbef7(byte[] data, int offset, int count)
	{
		byte[] bytes = new byte[count];
		for (int i = 0; i < count; i++)
		{
			bytes[i] = data[(offset + i)];
		}
		return c_f9dcbef7(bytes);
	}

	/// <summary>
	/// Shifts after each byte but the last, so {1,2,3} pads to {0,1,2,3} and yields 0x010203 =
	/// 66051; empty input yields 0, null or over four bytes -1, and four bytes with the top bit set
	/// give a negative int.
	/// </summary>
	public static int c_f9dcbef7(byte[] data)
	{
		byte[] padded = PadToEven(data);
		if (padded == null)
		{
			return -1;
		}
		int result = 0;
		int length = padded.Length;
		for (int i = 0; i < length; i++)
		{
			result |= padded[i] & 0xFF;
			if (i < length - 1)
			{
				result <<= 8;
			}
		}
		return result;
	}

	private static byte[] PadToEven(byte[] data)
	{
		if (data == null || data.Length > 4)
		{
			return null;
		}
		if (data.Length == 0)
		{
			return data;
		}
		int length = data.Length;
		int paddedLength = (length / 2 + length % 2) * 2;
		byte[] padded = new byte[paddedLength];
		if (length == 1)
		{
			padded[0] = 0;
			padded[1] = data[0];
		}
		else if (paddedLength == 2)
		{
			padded[0] = data[0];
			padded[1] = data[1];
		}
		else if (length == 3)
		{
			padded[0] = 0;
			padded[1] = data[0];
			padded[2] = data[1];
			padded[3] = data[2];
		}
		else
		{
			padded[0] = data[0];
			padded[1] = data[1];
			padded[2] = data[2];
			padded[3] = data[3];
		}
		return padded;
	}

	/// <summary>
	/// Returns -1 only when offset is past the end; bytes beyond the end become leading zeros, so
	/// five bytes with offset 4 and count 2 give data[4].
	/// </summary>
	public static int c_3d0c52d7(byte[] data, int offset, int count)
	{
		if (data.Length <= offset)
		{
			return -1;
		}
		List<byte> list = new List<byte>();
		for (int i = 0; i < count; i++)
		{
			if (offset + i < data.Length)
			{
				list.Add(data[offset + i]);
			}
			else
			{
				list.Insert(0, 0);
			}
		}
		return c_f9dcbef7(list.ToArray());
	}

	/// <summary>
	/// Needs four bytes from offset, since offset must be at most Length minus four, else -1.
	/// </summary>
	public static int c_b26c806b(byte[] data, int offset, int count)
	{
		if (data.Length - 3 <= offset)
		{
			return -1;
		}
		List<byte> list = new List<byte>();
		for (int i = 0; i < count; i++)
		{
			if (offset + i < data.Length)
			{
				list.Add(data[offset + i]);
			}
			else
			{
				list.Insert(0, 0);
			}
		}
		return c_f9dcbef7(list.ToArray());
	}

	/// <summary>
	/// Compacts in place, dropping NUL, tab, LF, FF, CR and space; the passed array is overwritten,
	/// and a shorter copy is returned only if bytes were dropped.
	/// </summary>
	public static byte[] c_e543e1ec(byte[] data)
	{
		int length = data.Length;
		int count = 0;
		for (int i = 0; i < length; i++, count++)
		{
			switch (data[i])
			{
			case 0:
			case 9:
			case 10:
			case 12:
			case 13:
			case 32:
				count--;
				break;
			default:
				if (i != count)
				{
					data[count] = data[i];
				}
				break;
			}
		}
		if (count < length)
		{
			byte[] source = data;
			data = new byte[count];
			for (int j = 0; j < count; j++)
			{
				data[j] = source[j];
			}
		}
		return data;
	}

	/// <summary>
	/// A two-byte buffer given 0x01020304 receives {4,3}; a buffer longer than four throws.
	/// </summary>
	public static void c_fefe03ab(int value, byte[] buffer)
	{
		byte[] bytes = new byte[4];
		bytes[0] = (byte)(value & 0xFF);
		bytes[1] = (byte)((value >> 8) & 0xFF);
		bytes[2] = (byte)((value >> 16) & 0xFF);
		bytes[3] = (byte)(value >> 24);
		for (int i = 0; i < buffer.Length; i++)
		{
			buffer[i] = bytes[i];
		}
	}
}
