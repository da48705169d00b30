/// <summary>
/// A CFF font program (FontFile3 /Type1C) as a font source: a glyph's advance width and outline
/// from its charstring, through the font's top dictionary.
/// </summary>
internal class c_mk : c_k
{
	private readonly c_br file;

	private readonly c_un topDict;

	public c_mk(c_br file, c_un topDict)
	{
		this.file = file;
		this.topDict = topDict;
	}

	/// <summary>The glyph id of a glyph name through the charset (0, .notdef, when the font lacks it).</summary>
	public ushort c_2d2c5b31(string glyphName)
	{
		return glyphName == null ? (ushort)0 : topDict.GetGlyphId(glyphName);
	}

	/// <summary>The glyph name the font's own encoding gives a code.</summary>
	public string c_84809a9b(byte code)
	{
		return topDict.GetGlyphName(code);
	}

	public override void c_a1173785(c_tj glyph)
	{
		glyph.AdvancedWidth = topDict.CharString.c_a1173785(glyph.GlyphId, topDict.DefaultWidthX, topDict.NominalWidthX) * topDict.FontMatrix.M11;
	}

	public override void c_edf0f790(c_tj glyph, double size)
	{
		topDict.CharString.c_edf0f790(glyph, size);
	}
}
