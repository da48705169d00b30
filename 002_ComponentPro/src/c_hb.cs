/*
 * Helpers for wrapped values and text layout: lenient conversion of boxed numbers and c_ie, c_ig
 * or c_ib wrappers to double, int or bool, bit splitting and packing, enum parsing, glyph advance
 * and transformed bounding boxes. The conversion methods return false with a zero or false result
 * instead of throwing.
 */
using System;
using ComponentPro.Drawing;

internal static class c_hb
{
	/// <summary>
	/// Width 0.5 at font size 12 with spacing 2 and scaling 50 gives (6 + 2) * 0.5 = 4 as the x
	/// translation combined with matrix.
	/// </summary>
	public static c_b c_5f449b61(c_b matrix, c_tj textState)
	{
		double width = (double)textState.Width;
		double advance = (width * textState.FontSize + textState.CharSpacing + textState.WordSpacing) * (textState.HorizontalScaling / 100.0);
		return new c_b(1.0, 0.0, 0.0, 1.0, advance, 0.0) * matrix;
	}

	/// <summary>
	/// Accepts boxed byte, int and double and c_ie or c_ig wrappers, calling c_19c1ef09 on a
	/// wrapper before reading it; anything else, null included, gives false and 0.
	/// </summary>
	public static bool c_99a0cef3(object value, out double result)
	{
		result = 0.0;
		if (value == null)
		{
			return false;
		}
		if (value is byte)
		{
			result = (byte)value;
			return true;
		}
		if (value is int)
		{
			result = (int)value;
			return true;
		}
		if (value is double)
		{
			result = (double)value;
			return true;
		}
		c_ie integerObject = value as c_ie;
		if (integerObject != null)
		{
			integerObject.c_19c1ef09();
			result = integerObject.get_Value();
			return true;
		}
		c_ig realObject = value as c_ig;
		if (realObject != null)
		{
			realObject.c_19c1ef09();
			result = realObject.get_Value();
			return true;
		}
		return false;
	}

	/// <summary>The eight bits of a byte, lowest first.</summary>
	public static byte[] c_e816a341(byte value)
	{
		byte[] bits = new byte[8];
		for (int i = 0; i < 8; i++)
		{
			// For 6 the result is {0,1,1,0,0,0,0,0}.
			bits[i] = (byte)((value >> i) & 1);
		}
		return bits;
	}

	/// <summary>The number count bits from start make, the first the lowest.</summary>
	public static byte c_d4138e96(byte[] bits, int start, int count)
	{
		int value = 0;
		for (int i = 0; i < count; i++)
		{
			// Bits {1,0,1} from start 0 with count 3 give 1 + 4 = 5; counts above eight lose high
			// bits in the byte cast.
			value |= bits[start + i] << i;
		}
		return (byte)value;
	}

	/// <summary>
	/// Here bit counts from 0, unlike c_gz.c_a7e71a80, which counts from 1.
	/// </summary>
	public static bool c_134fbefe(int value, byte bit)
	{
		return (value & (1 << bit)) != 0;
	}

	public static double c_3e197b28(Point first, Point second)
	{
		return Math.Sqrt((first.X - second.X) * (first.X - second.X) + (first.Y - second.Y) * (first.Y - second.Y));
	}

	public static bool c_94e2b4b5(object value, out bool result)
	{
		result = false;
		if (value == null)
		{
			return false;
		}
		if (value is bool)
		{
			result = (bool)value;
			return true;
		}
		c_ib booleanObject = value as c_ib;
		if (booleanObject != null)
		{
			booleanObject.c_19c1ef09();
			result = booleanObject.get_Value();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Doubles and real wrappers are truncated toward zero, so 3.9 gives 3 and -3.9 gives -3.
	/// </summary>
	public static bool c_50fab639(object value, out int result)
	{
		result = 0;
		if (value == null)
		{
			return false;
		}
		if (value is byte)
		{
			result = (byte)value;
			return true;
		}
		if (value is int)
		{
			result = (int)value;
			return true;
		}
		if (value is double)
		{
			result = (int)(double)value;
			return true;
		}
		c_ie integerObject = value as c_ie;
		if (integerObject != null)
		{
			integerObject.c_19c1ef09();
			result = integerObject.get_Value();
			return true;
		}
		c_ig realObject = value as c_ig;
		if (realObject != null)
		{
			realObject.c_19c1ef09();
			result = (int)realObject.get_Value();
			return true;
		}
		return false;
	}

	public static bool c_2ee97e39<TEnum>(string text, out TEnum result) where TEnum : struct
	{
		return c_2ee97e39<TEnum>(text, out result, ignoreCase: false);
	}

	/// <summary>
	/// Any exception from Enum.Parse, such as null, an unknown name or a number out of range,
	/// becomes false with default(TEnum); numeric strings parse even without a matching member.
	/// </summary>
	public static bool c_2ee97e39<TEnum>(string text, out TEnum result, bool ignoreCase) where TEnum : struct
	{
		try
		{
			result = (TEnum)Enum.Parse(typeof(TEnum), text, ignoreCase);
			return true;
		}
		catch
		{
			result = default(TEnum);
			return false;
		}
	}

	/// <summary>
	/// Returns the axis-aligned box around the four transformed corners, or rect itself when
	/// c_a7198cab is true; Top takes the smallest Y and Bottom the largest.
	/// </summary>
	public static Rect c_236212eb(Rect rect, c_b matrix)
	{
		if (matrix.c_a7198cab())
		{
			return rect;
		}
		Point[] corners = new Point[4]
		{
			new Point(rect.Left, rect.Top),
			new Point(rect.Right, rect.Top),
			new Point(rect.Right, rect.Bottom),
			new Point(rect.Left, rect.Bottom)
		};
		TransformPoints(matrix, corners);
		double left = Math.Min(Math.Min(corners[0].X, corners[1].X), Math.Min(corners[2].X, corners[3].X));
		double right = Math.Max(Math.Max(corners[0].X, corners[1].X), Math.Max(corners[2].X, corners[3].X));
		double top = Math.Min(Math.Min(corners[0].Y, corners[1].Y), Math.Min(corners[2].Y, corners[3].Y));
		double bottom = Math.Max(Math.Max(corners[0].Y, corners[1].Y), Math.Max(corners[2].Y, corners[3].Y));
		return new Rect(new Point(left, top), new Point(right, bottom));
	}

	private static void TransformPoints(c_b matrix, Point[] points)
	{
		for (int i = 0; i < points.Length; i++)
		{
			Point point = matrix.c_65aaba64(points[i]);
			points[i].X = point.X;
			points[i].Y = point.Y;
		}
	}
}
