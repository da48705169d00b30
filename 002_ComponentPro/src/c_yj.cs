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
	/// An embedded CFF program (FontFile3 /Type1C) read by the CFF code, or an embedded Type 1
	/// program (FontFile) read by the Type 1 code; for a standard font that is not embedded, the
	/// installed metric-compatible font; otherwise none (widths come from Widths).
	/// </summary>
	protected override c_k FontSource
	{
		get
		{
			if (fontSource == null && !fontSourceRead)
			{
				fontSourceRead = true;
				try
				{
					fontSource = ReadProgram();
				}
				catch (System.Exception ex) when (ex is System.IO.InvalidDataException || ex is System.IndexOutOfRangeException || ex is System.ArgumentException || ex is System.NullReferenceException || ex is System.NotSupportedException)
				{
					// a damaged program: the glyphs keep the widths the PDF gives, without outlines
					fontSource = null;
				}
				bool embedded = FontDescriptor != null && (FontDescriptor.c_5af5f161("FontFile") || FontDescriptor.c_5af5f161("FontFile2") || FontDescriptor.c_5af5f161("FontFile3"));
				if (fontSource == null && !embedded && BaseFont != null)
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
	/// The embedded CFF (FontFile3 /Type1C) or Type 1 (FontFile) program, read by the font code;
	/// null when there is none, its data is left encoded by a filter this reader lacks, or the
	/// Type 1 program has no .notdef glyph (it was not read).
	/// </summary>
	private c_k ReadProgram()
	{
		c_ic program = FontDescriptor == null ? null : FontDescriptor.c_d94be03d<c_ic>("FontFile3");
		c_if subtype = program == null ? null : program.get_Dictionary().c_d94be03d<c_if>("Subtype");
		if (subtype != null && subtype.get_Value() == "Type1C" && program.get_Data() != null && program.c_5b2e2f35().Count == 0)
		{
			return new c_br(program.get_Data()).FontSource;
		}
		c_ic type1 = FontDescriptor == null ? null : FontDescriptor.c_d94be03d<c_ic>("FontFile");
		if (type1 != null && type1.get_Data() != null && type1.get_Data().Length > 0 && type1.c_5b2e2f35().Count == 0)
		{
			ComponentPro.PdfInspector.LegacyProtectedStreamManager.c_oj font = new ComponentPro.PdfInspector.LegacyProtectedStreamManager.c_oj(type1.get_Data());
			return font.Font != null && font.Font.CharStrings != null && font.Font.CharStrings.ContainsKey(".notdef") ? font : null;
		}
		return null;
	}

	/// <summary>
	/// With a CFF program, each code's glyph is found by its glyph name (the PDF's Encoding, else
	/// the program's own encoding) through the program's charset; a Type 1 program (embedded, or
	/// the installed standard font's) draws the glyph known by that name.
	/// </summary>
	protected override System.Collections.Generic.IEnumerable<c_tj> c_93ee4f91(c_ih text)
	{
		c_mk cff = FontSource as c_mk;
		ComponentPro.PdfInspector.LegacyProtectedStreamManager.c_oj type1 = FontSource as ComponentPro.PdfInspector.LegacyProtectedStreamManager.c_oj;
		if (FontSource is StandardFontMetrics)
		{
			type1 = ((StandardFontMetrics)FontSource).Program;
		}
		foreach (c_tj glyph in base.c_93ee4f91(text))
		{
			byte code = (byte)glyph.CharId.get_IntValue();
			if (cff != null)
			{
				string name = Encoding != null ? Encoding.c_ad5a03b3(code) : cff.c_84809a9b(code);
				glyph.GlyphId = cff.c_2d2c5b31(name);
			}
			if (type1 != null)
			{
				// a Type 1 program draws glyphs by name: the glyph the font code knows by its name
				string name = Encoding != null ? Encoding.c_ad5a03b3(code) : type1.c_84809a9b(code);
				ComponentPro.PdfInspector.Private.Glyph named = new ComponentPro.PdfInspector.Private.Glyph();
				named.CharId = glyph.CharId;
				named.ToUnicode = glyph.ToUnicode;
				named.Name = name != null && type1.Font.CharStrings.ContainsKey(name) ? name : ".notdef";
				yield return named;
				continue;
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
