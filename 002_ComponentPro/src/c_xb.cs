/// <summary>
/// An image drawn on the page: the key of its decoded pixels in the resource manager, painted
/// into the unit square of its matrix; a stencil mask carries the colour it paints with.
/// </summary>
internal class c_xb : c_gw
{
	public override LayoutElementType Type
	{
		get { return LayoutElementType.Image; }
	}

	private c_gx imageSourceKey;

	private c_cx? stencilColor;

	public c_gx get_ImageSourceKey()
	{
		return imageSourceKey;
	}

	public void set_ImageSourceKey(c_gx value)
	{
		imageSourceKey = value;
	}

	public c_cx? get_StencilColor()
	{
		return stencilColor;
	}

	public void set_StencilColor(c_cx? value)
	{
		stencilColor = value;
	}

	public override c_ti c_d24ac227()
	{
		c_xb copy = new c_xb();
		copy.set_TransformMatrix(get_TransformMatrix());
		copy.imageSourceKey = imageSourceKey;
		copy.stencilColor = stencilColor;
		return copy;
	}
}
