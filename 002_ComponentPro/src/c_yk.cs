using ComponentPro.PdfInspector;

/// <summary>
/// A TrueType font: a simple font whose program (FontFile2) is a TrueType file. The program is
/// read by the font code (TrueTypeFont); a code's glyph is found through the program's cmap:
/// by the code's Unicode value in a (3,1) subtable, by the code (or 0xF000 + code) in a (3,0)
/// one, by the code in a (1,0) one, else the code is the glyph id.
/// </summary>
[c_hf(TypeName = "Font", SubtypeProperty = "Subtype", SubtypeValue = "TrueType")]
internal class c_yk : c_yj
{
	private TrueTypeFont program;

	private bool programRead;

	public c_yk(c_ip context) : base(context)
	{
	}

	protected override c_k FontSource
	{
		get
		{
			if (!programRead)
			{
				programRead = true;
				c_ic file = FontDescriptor == null ? null : FontDescriptor.c_d94be03d<c_ic>("FontFile2");
				byte[] data = file == null ? null : file.get_Data();
				if (data != null && data.Length > 12)
				{
					program = new TrueTypeFont(new FontFile(data).Reader);
				}
			}
			return program ?? base.FontSource;
		}
	}

	protected override System.Collections.Generic.IEnumerable<c_tj> c_93ee4f91(c_ih text)
	{
		foreach (c_tj glyph in base.c_93ee4f91(text))
		{
			if (FontSource == program && program != null)
			{
				glyph.GlyphId = GlyphId(glyph);
			}
			yield return glyph;
		}
	}

	private ushort GlyphId(c_tj glyph)
	{
		CMapTable cmap = program.CMap;
		int code = glyph.CharId.get_IntValue();
		if (cmap == null)
		{
			return (ushort)code;
		}
		ushort id = 0;
		if (cmap.HasSubtable(3, 1) && !string.IsNullOrEmpty(glyph.ToUnicode))
		{
			id = cmap.GetGlyphId(3, 1, glyph.ToUnicode[0]);
		}
		if (id == 0 && cmap.HasSubtable(3, 0))
		{
			id = cmap.GetGlyphId(3, 0, (uint)code);
			if (id == 0)
			{
				id = cmap.GetGlyphId(3, 0, (uint)(0xF000 + code));
			}
		}
		if (id == 0 && cmap.HasSubtable(1, 0))
		{
			id = cmap.GetGlyphId(1, 0, (uint)code);
		}
		return id == 0 && !cmap.HasSubtable(3, 1) && !cmap.HasSubtable(3, 0) && !cmap.HasSubtable(1, 0) ? (ushort)code : id;
	}
}
