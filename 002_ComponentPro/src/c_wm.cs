/// <summary>
/// A Type 3 font: glyphs are content streams; widths are in glyph space, mapped to text space by
/// the FontMatrix.
/// </summary>
[c_hf(TypeName = "Font", SubtypeProperty = "Subtype", SubtypeValue = "Type3")]
internal class c_wm : c_yj
{
	private readonly c_he<c_ia> fontMatrix;

	public c_wm(c_ip context) : base(context)
	{
		fontMatrix = this.c_289ccf4d<c_ia>(new c_hh("FontMatrix"));
	}

	public override double c_79b6f4ce(c_tj glyph)
	{
		double scale = 0.001;
		if (fontMatrix.c_68a4ba03() != null)
		{
			fontMatrix.c_68a4ba03().c_ed085ef9(0, out scale);
		}
		glyph.AdvancedWidth = c_8e8a3b0a(glyph.CharId.get_IntValue()) * scale;
		return glyph.AdvancedWidth;
	}
}
