using System;
using System.Collections.Generic;

/// <summary>
/// A PDF function (tint transforms, shading functions): type 2 (exponential interpolation
/// C0..C1 with exponent N) and type 3 (stitching) are evaluated; other types give their input.
/// </summary>
internal class c_qv : c_rq
{
	private c_id dictionary;

	public c_qv(c_ip manager) : base(manager)
	{
	}

	/// <summary>Maps x from [xMin, xMax] to [yMin, yMax] linearly.</summary>
	public static double c_5d8cec50(double x, double xMin, double xMax, double yMin, double yMax)
	{
		// An empty input range maps every x to yMin, which also avoids dividing by zero.
		if (xMax == xMin)
		{
			return yMin;
		}
		// For example, x 0.5 in [0, 1] mapped to [10, 20] gives 15.
		return yMin + (x - xMin) * (yMax - yMin) / (xMax - xMin);
	}

	public override void c_19c1ef09(c_ic stream)
	{
		dictionary = stream.get_Dictionary();
		base.c_19c1ef09(stream);
	}

	public override void c_19c1ef09(c_sj obj)
	{
		if (obj.get_Value() is c_id)
		{
			dictionary = (c_id)obj.get_Value();
		}
		base.c_19c1ef09(obj);
	}

	public void c_2c1d5c11(c_id source)
	{
		dictionary = source;
		set_IsLoaded(true);
	}

	/// <summary>Evaluates the function at the input values.</summary>
	public double[] c_5730f05e(double[] input)
	{
		int type;
		// With no dictionary or no FunctionType, the input comes back unchanged.
		if (dictionary == null || !dictionary.c_1f5be4ff("FunctionType", out type))
		{
			return input;
		}
		// Only the first input is used, and an empty input is evaluated at 0.
		double x = input.Length > 0 ? input[0] : 0;
		if (type == 2)
		{
			c_ia c0 = dictionary.c_d94be03d<c_ia>("C0");
			c_ia c1 = dictionary.c_d94be03d<c_ia>("C1");
			double n;
			if (!dictionary.c_ed085ef9("N", out n))
			{
				n = 1;
			}
			// The output count is the longer of C0 and C1. An absent array counts as one value,
			// with C0 defaulting to 0 and C1 to 1.
			int count = Math.Max(c0 == null ? 1 : c0.get_Count(), c1 == null ? 1 : c1.get_Count());
			double[] output = new double[count];
			for (int i = 0; i < count; i++)
			{
				double low = 0, high = 1;
				if (c0 != null)
				{
					c0.c_ed085ef9(i, out low);
				}
				if (c1 != null)
				{
					c1.c_ed085ef9(i, out high);
				}
				// For example, with C0 [0], C1 [1], N 2 and x 0.5, the output is 0.25.
				output[i] = low + Math.Pow(x, n) * (high - low);
			}
			return output;
		}
		if (type == 3)
		{
			c_ia functions = dictionary.c_d94be03d<c_ia>("Functions");
			c_ia bounds = dictionary.c_d94be03d<c_ia>("Bounds");
			c_ia domain = dictionary.c_d94be03d<c_ia>("Domain");
			c_ia encode = dictionary.c_d94be03d<c_ia>("Encode");
			if (functions == null || functions.get_Count() == 0)
			{
				return input;
			}
			double domainLow = 0, domainHigh = 1;
			if (domain != null)
			{
				domain.c_ed085ef9(0, out domainLow);
				domain.c_ed085ef9(1, out domainHigh);
			}
			int k = 0;
			double low = domainLow, high = domainHigh, bound;
			// k counts the bounds at or below x, and low becomes the last of them (the domain low
			// when there are none). With Bounds [0.3, 0.6] and x 0.5, k is 1, low is 0.3 and high
			// is 0.6.
			while (bounds != null && k < bounds.get_Count() && bounds.c_ed085ef9(k, out bound) && x >= bound)
			{
				low = bound;
				k++;
			}
			if (bounds != null && k < bounds.get_Count())
			{
				bounds.c_ed085ef9(k, out high);
			}
			double e0 = 0, e1 = 1;
			if (encode != null)
			{
				// Encode holds one pair per subfunction, at 2k and 2k + 1.
				encode.c_ed085ef9(2 * k, out e0);
				encode.c_ed085ef9(2 * k + 1, out e1);
			}
			// k is held to the last function, so having more bounds than functions never indexes
			// past the array.
			c_qv function = functions.c_d94be03d<c_qv>(Math.Min(k, functions.get_Count() - 1), c_hk.get_FunctionConverter());
			return function == null ? input : function.c_5730f05e(new double[] { c_5d8cec50(x, low, high, e0, e1) });
		}
		return input;
	}
}
