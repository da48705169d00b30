using System.Collections.Generic;
using System.Text;

/// <summary>
/// The tokenizer's readers: white-space and comments, names, numbers, strings and keywords.
/// Each reads from the current byte of a c_ck source and leaves it on the first byte after the
/// token.
/// </summary>
internal static class c_ej
{
	/// <summary>Skips white-space and comments.</summary>
	public static void c_30a262f6(c_ck reader)
	{
		while (!reader.EndOfFile)
		{
			byte b = reader.c_8ae6c181(0);
			if (c_dv.c_a8bd6f5e(b))
			{
				reader.c_19bbef13();
			}
			else if (b == '%')
			{
				c_53f6845(reader);
			}
			else
			{
				break;
			}
		}
	}

	/// <summary>Skips white-space only.</summary>
	public static void c_980869d9(c_ck reader)
	{
		while (!reader.EndOfFile && c_dv.c_a8bd6f5e(reader.c_8ae6c181(0)))
		{
			reader.c_19bbef13();
		}
	}

	/// <summary>Skips the rest of the line and its end-of-line.</summary>
	public static void c_53f6845(c_ck reader)
	{
		while (!reader.EndOfFile && reader.c_8ae6c181(0) != 10 && reader.c_8ae6c181(0) != 13)
		{
			reader.c_19bbef13();
		}
		if (!reader.EndOfFile)
		{
			reader.c_19bbef13();
		}
	}

	/// <summary>Reads a name after its '/', decoding #xx escapes.</summary>
	public static string c_cdba1c7a(c_ck reader)
	{
		reader.c_19bbef13();
		StringBuilder name = new StringBuilder();
		while (!reader.EndOfFile && c_dv.c_686d04(reader.c_8ae6c181(0)))
		{
			byte b = reader.c_19bbef13();
			if (b == '#' && c_dv.c_491ce3b5(reader.c_8ae6c181(0)) && c_dv.c_491ce3b5(reader.c_8ae6c181(1)))
			{
				int high = HexValue(reader.c_19bbef13());
				int low = HexValue(reader.c_19bbef13());
				b = (byte)(high * 16 + low);
			}
			name.Append((char)b);
		}
		return name.ToString();
	}

	/// <summary>Reads the text of a number (sign, digits, one point).</summary>
	public static string c_cb07b4cc(c_ck reader)
	{
		StringBuilder number = new StringBuilder();
		byte b = reader.c_8ae6c181(0);
		if (b == '+' || b == '-')
		{
			number.Append((char)reader.c_19bbef13());
		}
		while (!reader.EndOfFile)
		{
			b = reader.c_8ae6c181(0);
			if ((b >= '0' && b <= '9') || b == '.')
			{
				number.Append((char)reader.c_19bbef13());
			}
			else if (b == '-' || b == '+')
			{
				// a stray sign inside a number ("0.-5") is dropped
				reader.c_19bbef13();
			}
			else
			{
				break;
			}
		}
		return number.ToString();
	}

	/// <summary>Reads a keyword: a run of regular characters.</summary>
	public static string c_8e90b910(c_ck reader)
	{
		StringBuilder text = new StringBuilder();
		while (!reader.EndOfFile && c_dv.c_686d04(reader.c_8ae6c181(0)))
		{
			text.Append((char)reader.c_19bbef13());
		}
		// the quote operators stand alone even when an operand follows without a space
		if (text.Length == 0 && !reader.EndOfFile)
		{
			text.Append((char)reader.c_19bbef13());
		}
		return text.ToString();
	}

	/// <summary>Reads a hexadecimal string &lt;...&gt;; an odd last digit is followed by 0.</summary>
	public static byte[] c_6f584969(c_ck reader)
	{
		reader.c_19bbef13();
		List<byte> bytes = new List<byte>();
		int high = -1;
		while (!reader.EndOfFile)
		{
			byte b = reader.c_19bbef13();
			if (b == '>')
			{
				break;
			}
			if (!c_dv.c_491ce3b5(b))
			{
				continue;
			}
			if (high < 0)
			{
				high = HexValue(b);
			}
			else
			{
				bytes.Add((byte)(high * 16 + HexValue(b)));
				high = -1;
			}
		}
		if (high >= 0)
		{
			bytes.Add((byte)(high * 16));
		}
		return bytes.ToArray();
	}

	/// <summary>Reads a literal string (...): balanced parentheses, backslash escapes, octal codes.</summary>
	public static byte[] c_d5b3eec4(c_ck reader)
	{
		reader.c_19bbef13();
		List<byte> bytes = new List<byte>();
		int depth = 1;
		while (!reader.EndOfFile)
		{
			byte b = reader.c_19bbef13();
			if (b == '(')
			{
				depth++;
			}
			else if (b == ')')
			{
				if (--depth == 0)
				{
					break;
				}
			}
			else if (b == '\\')
			{
				b = reader.c_19bbef13();
				switch ((char)b)
				{
					case 'n': b = 10; break;
					case 'r': b = 13; break;
					case 't': b = 9; break;
					case 'b': b = 8; break;
					case 'f': b = 12; break;
					case '\n':
						continue;
					default:
						if (b >= '0' && b <= '7')
						{
							int code = b - '0';
							for (int i = 0; i < 2 && reader.c_8ae6c181(0) >= '0' && reader.c_8ae6c181(0) <= '7'; i++)
							{
								code = code * 8 + (reader.c_19bbef13() - '0');
							}
							b = (byte)code;
						}
						break;
				}
			}
			bytes.Add(b);
		}
		return bytes.ToArray();
	}

	/// <summary>The bytes of a string token as text, one character per byte.</summary>
	public static string c_c451aec8(byte[] bytes)
	{
		StringBuilder text = new StringBuilder(bytes.Length);
		foreach (byte b in bytes)
		{
			text.Append((char)b);
		}
		return text.ToString();
	}

	private static int HexValue(byte b)
	{
		if (b >= '0' && b <= '9')
		{
			return b - '0';
		}
		if (b >= 'a' && b <= 'f')
		{
			return b - 'a' + 10;
		}
		return b - 'A' + 10;
	}
}
