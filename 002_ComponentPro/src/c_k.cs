/// <summary>
/// The program of an embedded font: it gives a glyph's advance width and outline.
/// </summary>
internal abstract class c_k
{
	/// <summary>Sets the glyph's AdvancedWidth, in units of the font size.</summary>
	public abstract void c_a1173785(c_tj glyph);

	/// <summary>Sets the glyph's Outlines at the given size.</summary>
	public abstract void c_edf0f790(c_tj glyph, double size);

	/// <summary>What the program says of its font, where it says it (not every program does).</summary>
	public virtual string FontFamily
	{
		get { return null; }
	}

	public virtual bool IsBold
	{
		get { return false; }
	}

	public virtual bool IsItalic
	{
		get { return false; }
	}

	public virtual short Ascender
	{
		get { return 0; }
	}

	public virtual short Descender
	{
		get { return 0; }
	}
}
