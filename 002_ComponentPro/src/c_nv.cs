using System.Globalization;
using System.Text;

/// <summary>
/// Reads the operands of CFF data (a DICT or a Type 2 charstring): integers as sbyte, short or
/// int by their size, reals as double.
/// </summary>
internal class c_nv : c_q
{
	private readonly int encodings;

	public c_nv(byte[] data, int encodings) : base(data)
	{
		this.encodings = encodings;
	}

	public object c_1b54e59a()
	{
		byte b0 = c_19bbef13();
		if (b0 >= 32 && b0 <= 246)
		{
			return (sbyte)(b0 - 139);
		}
		if (b0 >= 247 && b0 <= 250)
		{
			return (short)((b0 - 247) * 256 + c_19bbef13() + 108);
		}
		if (b0 >= 251 && b0 <= 254)
		{
			return (short)(-(b0 - 251) * 256 - c_19bbef13() - 108);
		}
		if (b0 == 28)
		{
			return (short)((c_19bbef13() << 8) | c_19bbef13());
		}
		if (b0 == 29 && encodings == c_cd.DictByteEncodings)
		{
			return (c_19bbef13() << 24) | (c_19bbef13() << 16) | (c_19bbef13() << 8) | c_19bbef13();
		}
		if (b0 == 30 && encodings == c_cd.DictByteEncodings)
		{
			return ReadReal();
		}
		if (b0 == 255 && encodings == c_cd.CharStringByteEncodings)
		{
			int fixedValue = (c_19bbef13() << 24) | (c_19bbef13() << 16) | (c_19bbef13() << 8) | c_19bbef13();
			return fixedValue / 65536.0;
		}
		throw new System.IO.InvalidDataException("Not a CFF operand.");
	}

	/// <summary>A real: nibbles 0-9, a point, E, E-, a minus sign, up to the end nibble.</summary>
	private double ReadReal()
	{
		StringBuilder text = new StringBuilder();
		while (true)
		{
			byte b = c_19bbef13();
			foreach (int nibble in new[] { b >> 4, b & 15 })
			{
				switch (nibble)
				{
					case 10: text.Append('.'); break;
					case 11: text.Append('E'); break;
					case 12: text.Append("E-"); break;
					case 14: text.Append('-'); break;
					case 15:
						double value;
						double.TryParse(text.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
						return value;
					case 13: break;
					default: text.Append((char)('0' + nibble)); break;
				}
			}
		}
	}
}
