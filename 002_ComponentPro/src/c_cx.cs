using System;

/// <summary>
/// A colour (alpha, red, green, blue bytes) made from the components of a colour space.
/// </summary>
internal struct c_cx
{
	private readonly byte a;
	private readonly byte r;
	private readonly byte g;
	private readonly byte b;

	public c_cx(byte a, byte r, byte g, byte b)
	{
		this.a = a;
		this.r = r;
		this.g = g;
		this.b = b;
	}

	public byte A { get { return a; } }

	public byte R { get { return r; } }

	public byte G { get { return g; } }

	public byte B { get { return b; } }

	[System.Runtime.CompilerServices.SpecialName]
	public static c_cx get_Black()
	{
		return new c_cx(255, 0, 0, 0);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static c_cx get_Transparent()
	{
		return new c_cx(0, 255, 255, 255);
	}

	/// <summary>From alpha, red, green, blue in 0..1.</summary>
	public static c_cx c_e3610053(double alpha, double red, double green, double blue)
	{
		return new c_cx(ToByte(alpha), ToByte(red), ToByte(green), ToByte(blue));
	}

	/// <summary>From alpha, red, green, blue bytes.</summary>
	public static c_cx c_e3610053(byte alpha, byte red, byte green, byte blue)
	{
		return new c_cx(alpha, red, green, blue);
	}

	/// <summary>From a gray level in 0..1.</summary>
	public static c_cx c_82bd44ab(double gray)
	{
		byte level = ToByte(gray);
		return new c_cx(255, level, level, level);
	}

	/// <summary>From a gray byte.</summary>
	public static c_cx c_82bd44ab(byte gray)
	{
		return new c_cx(255, gray, gray, gray);
	}

	/// <summary>From cyan, magenta, yellow, black in 0..1.</summary>
	public static c_cx c_22cd3337(double cyan, double magenta, double yellow, double black)
	{
		return c_e3610053(1.0, (1 - cyan) * (1 - black), (1 - magenta) * (1 - black), (1 - yellow) * (1 - black));
	}

	public System.Drawing.Color c_6f2d0f4a()
	{
		return System.Drawing.Color.FromArgb(a, r, g, b);
	}

	private static byte ToByte(double value)
	{
		return (byte)Math.Round(Math.Max(0, Math.Min(1, value)) * 255);
	}
}
