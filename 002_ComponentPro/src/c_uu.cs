/// <summary>
/// The Separation colour space [/Separation name alternate tintTransform]: a tint is turned into
/// a colour of the alternate space by the tint transform.
/// </summary>
internal class c_uu : c_qu
{
	private c_qu alternateColorSpace;

	private c_qv tintTransform;

	public c_uu(c_ip manager) : base(manager)
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_qu get_AlternateColorSpace()
	{
		return alternateColorSpace;
	}

	public void c_bad74a34(c_ia array)
	{
		// Indices 2 and 3 follow the layout [/Separation name alternate tintTransform].
		alternateColorSpace = array.c_d94be03d<c_qu>(2, c_hk.get_ColorSpaceConverter());
		tintTransform = array.c_d94be03d<c_qv>(3, c_hk.get_FunctionConverter());
		set_IsLoaded(true);
	}

	public override int Components
	{
		get { return 1; }
	}

	public override ComponentPro.Documents.Filters.ColorSpace Type
	{
		get { return ComponentPro.Documents.Filters.ColorSpace.Separation; }
	}

	public override c_cx c_9234bf57(object[] values)
	{
		double tint;
		// Only the last value is read, and it is taken as the tint.
		c_hb.c_99a0cef3(values[values.Length - 1], out tint);
		if (alternateColorSpace == null || tintTransform == null)
		{
			// Without an alternate space or a tint transform, 1 - tint is passed on: tint 0.25
			// gives 0.75.
			return c_cx.c_82bd44ab(1 - tint);
		}
		double[] output = tintTransform.c_5730f05e(new double[] { tint });
		object[] components = new object[output.Length];
		for (int i = 0; i < output.Length; i++)
		{
			components[i] = output[i];
		}
		return alternateColorSpace.c_9234bf57(components);
	}

	public override c_cx c_9234bf57(byte[] data, int offset)
	{
		// Each byte is scaled to 0..1, so 255 gives 1.0 and 0 gives 0.
		return c_9234bf57(new object[] { data[offset] / 255.0 });
	}

	public override c_cx[] c_3b1f3bdb(c_ym image, byte[] data)
	{
		// There is one colour per byte of data.
		c_cx[] colors = new c_cx[data.Length];
		for (int i = 0; i < data.Length; i++)
		{
			colors[i] = c_9234bf57(data, i);
		}
		return colors;
	}

	public override c_ff c_d2cda326(c_sh context, object[] values)
	{
		return new c_qz(c_9234bf57(values));
	}
}
