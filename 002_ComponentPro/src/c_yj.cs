/// <summary>
/// A Type 1 font, and the base of the other simple fonts: one byte per code, the code's glyph
/// name from the Encoding, its width from Widths (FirstChar onwards, in thousandths of the font
/// size) or the descriptor's MissingWidth.
/// </summary>
[c_hf(TypeName = "Font", SubtypeProperty = "Subtype", SubtypeValue = "Type1")]
internal class c_yj : c_se
{
	private readonly c_hd<c_ie> firstChar;

	private readonly c_he<c_ia> widths;

	private readonly c_he<c_sd> encoding;

	private readonly c_he<c_id> fontDescriptor;

	private readonly c_hd<c_if> baseFont;

	private c_k fontSource;

	private bool fontSourceRead;

	public c_yj(c_ip context) : base(context)
	{
		firstChar = this.c_3b47f1bf<c_ie>(new c_hh("FirstChar"));
		widths = this.c_289ccf4d<c_ia>(new c_hh("Widths"));
		encoding = this.c_77d66aad<c_sd>(new c_hh("Encoding"), c_hk.get_EncodingConverter());
		fontDescriptor = this.c_289ccf4d<c_id>(new c_hh("FontDescriptor"));
		baseFont = this.c_3b47f1bf<c_if>(new c_hh("BaseFont"));
	}

	public c_sd Encoding
	{
		get { return encoding.c_68a4ba03(); }
	}

	public c_id FontDescriptor
	{
		get { return fontDescriptor.c_68a4ba03(); }
	}

	public c_if BaseFont
	{
		get { return baseFont.c_68a4ba03(); }
	}

	/// <summary>
	/// An embedded CFF program (FontFile3 /Type1C) read by the CFF code; for a standard font that
	/// is not embedded, the metrics of the installed metric-compatible font; otherwise none
	/// (widths come from Widths).
	/// </summary>
	protected override c_k FontSource
	{
		get
		{
			if (fontSource == null && !fontSourceRead)
			{
				fontSourceRead = true;
				bool embedded = FontDescriptor != null && (FontDescriptor.c_5af5f161("FontFile") || FontDescriptor.c_5af5f161("FontFile2") || FontDescriptor.c_5af5f161("FontFile3"));
				c_ic program = FontDescriptor == null ? null : FontDescriptor.c_d94be03d<c_ic>("FontFile3");
				c_if subtype = program == null ? null : program.get_Dictionary().c_d94be03d<c_if>("Subtype");
				if (subtype != null && subtype.get_Value() == "Type1C" && program.get_Data() != null)
				{
					fontSource = new c_br(program.get_Data()).FontSource;
				}
				else if (!embedded && BaseFont != null)
				{
					string[] names = new string[256];
					for (int code = 0; code < 256; code++)
					{
						names[code] = Encoding != null ? Encoding.c_ad5a03b3((byte)code) : c_iw.StandardEncoding.c_727903b3()[code];
					}
					fontSource = StandardFontMetrics.c_4b9d2a11(BaseFont.get_Value(), names);
				}
			}
			return fontSource;
		}
	}

	/// <summary>
	/// With a CFF program, each code's glyph is found by its glyph name: the PDF's Encoding, else
	/// the program's own encoding, then the program's charset.
	/// </summary>
	protected override System.Collections.Generic.IEnumerable<c_tj> c_93ee4f91(c_ih text)
	{
		c_mk cff = FontSource as c_mk;
		foreach (c_tj glyph in base.c_93ee4f91(text))
		{
			if (cff != null)
			{
				byte code = (byte)glyph.CharId.get_IntValue();
				string name = Encoding != null ? Encoding.c_ad5a03b3(code) : cff.c_84809a9b(code);
				glyph.GlyphId = cff.c_2d2c5b31(name);
			}
			yield return glyph;
		}
	}

	/// <summary>The width of a code in thousandths of the font size.</summary>
	public double c_8e8a3b0a(int code)
	{
		double width;
		int first = firstChar.c_68a4ba03() == null ? 0 : firstChar.c_68a4ba03().get_Value();
		if (widths.c_68a4ba03() != null && widths.c_68a4ba03().c_ed085ef9(code - first, out width))
		{
			return width;
		}
		if (FontDescriptor != null && FontDescriptor.c_ed085ef9("MissingWidth", out width) && width > 0)
		{
			return width;
		}
		return FontDescriptor != null && FontDescriptor.c_ed085ef9("AvgWidth", out width) && width > 0 ? width : 500;
	}

	public override double c_79b6f4ce(c_tj glyph)
	{
		if (FontSource != null && widths.c_68a4ba03() == null)
		{
			return base.c_79b6f4ce(glyph);
		}
		glyph.AdvancedWidth = c_8e8a3b0a(glyph.CharId.get_IntValue()) / 1000.0;
		return glyph.AdvancedWidth;
	}
}
