/// <summary>
/// A resource dictionary: the fonts, XObjects, colour spaces, graphics states, patterns and
/// shadings content streams name.
/// </summary>
internal class c_sh : c_fa
{
	/// <summary>
	/// There is one holder per resource category, each made once in the constructor.
	/// </summary>
	private readonly c_he<c_id> font;

	private readonly c_he<c_id> xObject;

	private readonly c_he<c_id> colorSpace;

	private readonly c_he<c_id> extGState;

	private readonly c_he<c_id> pattern;

	private readonly c_he<c_id> shading;

	public c_sh(c_ip manager) : base(manager)
	{
		// The keys are the PDF resource category names and must keep this exact spelling.
		font = this.c_289ccf4d<c_id>(new c_hh("Font"));
		xObject = this.c_289ccf4d<c_id>(new c_hh("XObject"));
		colorSpace = this.c_289ccf4d<c_id>(new c_hh("ColorSpace"));
		extGState = this.c_289ccf4d<c_id>(new c_hh("ExtGState"));
		pattern = this.c_289ccf4d<c_id>(new c_hh("Pattern"));
		shading = this.c_289ccf4d<c_id>(new c_hh("Shading"));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_id get_Font()
	{
		return font.c_68a4ba03();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_id get_XObject()
	{
		return xObject.c_68a4ba03();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_id get_ColorSpace()
	{
		return colorSpace.c_68a4ba03();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_id get_ExtGState()
	{
		return extGState.c_68a4ba03();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_id get_Pattern()
	{
		return pattern.c_68a4ba03();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_id get_Shading()
	{
		return shading.c_68a4ba03();
	}
}
