/// <summary>
/// A Type 0 (composite) font: codes of the Encoding CMap (Identity-H: two bytes, CID = code)
/// select glyphs of its descendant CIDFont, which gives their widths.
/// </summary>
[c_hf(TypeName = "Font", SubtypeProperty = "Subtype", SubtypeValue = "Type0")]
internal class c_wl : c_se
{
	private readonly c_he<c_ia> descendantFonts;

	private readonly c_hd<c_if> encoding;

	public c_wl(c_ip context) : base(context)
	{
		descendantFonts = this.c_289ccf4d<c_ia>(new c_hh("DescendantFonts"));
		encoding = this.c_3b47f1bf<c_if>(new c_hh("Encoding"));
	}

	public c_if Encoding
	{
		get { return encoding.c_68a4ba03(); }
	}

	public c_rp DescendantFont
	{
		get
		{
			c_ia fonts = descendantFonts.c_68a4ba03();
			return fonts == null ? null : fonts.c_d94be03d<c_rp>(0, c_hk.get_CIDFontConverter());
		}
	}

	protected override c_k FontSource
	{
		get { return null; }
	}

	public override double c_79b6f4ce(c_tj glyph)
	{
		c_rp font = DescendantFont;
		glyph.AdvancedWidth = (font == null ? 1000 : font.c_8e8a3b0a(glyph.CharId.get_IntValue())) / 1000.0;
		return glyph.AdvancedWidth;
	}
}
