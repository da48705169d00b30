/// <summary>
/// The Pattern colour space: colours are paints of the pattern resources, laid over an optional
/// underlying colour space.
/// </summary>
internal class c_ut : c_qu
{
	private c_qu underlyingColorSpace;

	public c_ut(c_ip manager) : base(manager)
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_qu get_UnderlyingColorSpace()
	{
		return underlyingColorSpace;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void set_UnderlyingColorSpace(c_qu value)
	{
		underlyingColorSpace = value;
	}

	public override int Components
	{
		// The count is the pattern name plus the underlying space's components: an underlying
		// space of 3 components gives 4.
		get { return underlyingColorSpace == null ? 1 : underlyingColorSpace.Components + 1; }
	}

	public override ComponentPro.Documents.Filters.ColorSpace Type
	{
		get { return ComponentPro.Documents.Filters.ColorSpace.Pattern; }
	}

	public override c_cx c_9234bf57(object[] values)
	{
		// The last value is the pattern name, and the values before it are the colour in the
		// underlying space. With no underlying space, or a name alone, the colour is black.
		if (underlyingColorSpace != null && values.Length > 1)
		{
			object[] components = new object[values.Length - 1];
			System.Array.Copy(values, components, components.Length);
			return underlyingColorSpace.c_9234bf57(components);
		}
		return c_cx.get_Black();
	}

	/// <summary>
	/// Image data in this space always gives black.
	/// </summary>
	public override c_cx c_9234bf57(byte[] data, int offset)
	{
		return c_cx.get_Black();
	}

	public override c_ff c_d2cda326(c_sh context, object[] values)
	{
		return new c_qz(c_9234bf57(values));
	}
}
