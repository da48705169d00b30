using System;

/// <summary>
/// A character code of a font: its bytes (one for simple fonts, one to four for composite
/// fonts) and their big-endian value. Codes are equal when bytes count and value are.
/// </summary>
internal class c_kp : IComparable<c_kp>
{
	private readonly byte[] bytes;

	private readonly int value;

	public c_kp(byte code) : this(new byte[] { code })
	{
	}

	public c_kp(byte[] bytes)
	{
		this.bytes = bytes ?? new byte[0];
		foreach (byte b in this.bytes)
		{
			value = (value << 8) | b;
		}
	}

	public c_kp(int value, int length)
	{
		this.value = value;
		bytes = new byte[Math.Max(1, length)];
		for (int i = bytes.Length - 1; i >= 0; i--)
		{
			bytes[i] = (byte)value;
			value >>= 8;
		}
	}

	public byte[] Bytes { get { return bytes; } }

	[System.Runtime.CompilerServices.SpecialName]
	public int get_IntValue()
	{
		return value;
	}

	public static c_kp operator ++(c_kp code)
	{
		return new c_kp(code.value + 1, code.bytes.Length);
	}

	public static bool operator <(c_kp left, c_kp right)
	{
		return left.CompareTo(right) < 0;
	}

	public static bool operator >(c_kp left, c_kp right)
	{
		return left.CompareTo(right) > 0;
	}

	public int CompareTo(c_kp other)
	{
		return other == null ? 1 : value != other.value ? value.CompareTo(other.value) : bytes.Length.CompareTo(other.bytes.Length);
	}

	public override bool Equals(object obj)
	{
		c_kp other = obj as c_kp;
		return other != null && other.value == value && other.bytes.Length == bytes.Length;
	}

	public override int GetHashCode()
	{
		return value * 5 + bytes.Length;
	}

	public override string ToString()
	{
		return value.ToString();
	}
}
