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

	/// <summary>The descendant CIDFont's program.</summary>
	protected override c_k FontSource
	{
		get { return DescendantFont == null ? null : DescendantFont.FontSource; }
	}

	/// <summary>The codes (CIDs under Identity-H) with the glyph ids the descendant font gives them.</summary>
	protected override System.Collections.Generic.IEnumerable<c_tj> c_93ee4f91(c_ih text)
	{
		System.Collections.Generic.List<c_tj> glyphs = new System.Collections.Generic.List<c_tj>(base.c_93ee4f91(text));
		c_rp font = DescendantFont;
		if (font != null)
		{
			System.Collections.Generic.IList<c_tj> mapped = font.c_93ee4f91(glyphs.ConvertAll(g => g.CharId));
			for (int i = 0; i < glyphs.Count && i < mapped.Count; i++)
			{
				glyphs[i].GlyphId = mapped[i].GlyphId;
			}
		}
		return glyphs;
	}

	public override double c_79b6f4ce(c_tj glyph)
	{
		c_rp font = DescendantFont;
		glyph.AdvancedWidth = (font == null ? 1000 : font.c_8e8a3b0a(glyph.CharId.get_IntValue())) / 1000.0;
		return glyph.AdvancedWidth;
	}
}
