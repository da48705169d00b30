/// <summary>
/// A glyph of a CFF font as its charstring draws it (CffGlyph): the outline in font units and
/// the width the charstring gives (none: the font's default width).
/// </summary>
internal class c_cc
{
	private readonly c_o outlines;

	private readonly ushort? advancedWidth;

	public c_cc(c_o outlines, ushort? advancedWidth)
	{
		this.outlines = outlines;
		this.advancedWidth = advancedWidth;
	}

	public c_o Oultlines
	{
		get { return outlines; }
	}

	public bool HasWidth
	{
		get { return advancedWidth.HasValue; }
	}

	public ushort AdvancedWidth
	{
		get { return advancedWidth.GetValueOrDefault(); }
	}
}
