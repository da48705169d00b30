/// <summary>
/// Character classes of the PDF syntax (white-space, delimiters, regular characters).
/// </summary>
internal static class c_dv
{
	public static bool c_a8bd6f5e(byte b)
	{
		return b == 0 || b == 9 || b == 10 || b == 12 || b == 13 || b == 32;
	}

	public static bool c_b1a5c0d3(byte b)
	{
		switch ((char)b)
		{
			case '(':
			case ')':
			case '<':
			case '>':
			case '[':
			case ']':
			case '{':
			case '}':
			case '/':
			case '%':
				return true;
			default:
				return false;
		}
	}

	/// <summary>A regular character: neither white-space nor a delimiter.</summary>
	public static bool c_686d04(byte b)
	{
		return !c_a8bd6f5e(b) && !c_b1a5c0d3(b);
	}

	/// <summary>Whether the tokenizer stands at the start of a number (+1, -.5, 12, .3).</summary>
	public static bool c_94d966a2(c_ck reader)
	{
		byte first = reader.c_8ae6c181(0);
		if (first >= '0' && first <= '9')
		{
			return true;
		}
		byte second = reader.c_8ae6c181(1);
		if (first == '.')
		{
			return second >= '0' && second <= '9';
		}
		if (first == '+' || first == '-')
		{
			return (second >= '0' && second <= '9') || second == '.';
		}
		return false;
	}

	/// <summary>Whether the byte is a hexadecimal digit.</summary>
	public static bool c_491ce3b5(byte b)
	{
		return (b >= '0' && b <= '9') || (b >= 'a' && b <= 'f') || (b >= 'A' && b <= 'F');
	}
}
