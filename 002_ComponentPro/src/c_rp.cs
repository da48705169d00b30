using System.Collections.Generic;
using ComponentPro.PdfInspector;

/// <summary>
/// A CIDFont (the descendant of a Type 0 font): widths by CID from W (c [w1 w2 ...] and
/// c1 c2 w forms) and DW, in thousandths of the font size; glyphs by CID through CIDToGIDMap in
/// its embedded TrueType program (FontFile2), read by the font code.
/// </summary>
[c_hf(TypeName = "Font", SubtypeProperty = "Subtype", SubtypeValue = "CIDFontType2")]
internal class c_rp : c_fa
{
	private readonly c_he<c_ia> w;

	private readonly c_hd<c_ie> dw;

	private readonly c_he<c_id> fontDescriptor;

	private readonly c_he<c_vn> cidToGidMap;

	private System.Collections.Generic.Dictionary<int, double> widths;

	private c_k program;

	private bool programRead;

	public c_rp(c_ip context) : base(context)
	{
		w = this.c_289ccf4d<c_ia>(new c_hh("W"));
		dw = this.c_3b47f1bf<c_ie>(new c_hh("DW"));
		fontDescriptor = this.c_289ccf4d<c_id>(new c_hh("FontDescriptor"));
		cidToGidMap = this.c_77d66aad<c_vn>(new c_hh("CIDToGIDMap"), c_hk.get_CidToGidMapConverter());
	}

	/// <summary>The embedded TrueType program (FontFile2); null when there is none.</summary>
	public virtual c_k FontSource
	{
		get
		{
			if (!programRead)
			{
				programRead = true;
				c_ic file = get_FontDescriptor() == null ? null : get_FontDescriptor().c_d94be03d<c_ic>("FontFile2");
				byte[] data = file == null ? null : file.get_Data();
				if (data != null && data.Length > 12)
				{
					program = new TrueTypeFont(new FontFile(data).Reader);
				}
			}
			return program;
		}
	}

	/// <summary>Glyphs for the CIDs: each glyph id from CIDToGIDMap (the CID itself without one).</summary>
	public virtual IList<c_tj> c_93ee4f91(IList<c_kp> encodingArray)
	{
		List<c_tj> glyphs = new List<c_tj>();
		c_vn map = cidToGidMap.c_68a4ba03();
		foreach (c_kp code in encodingArray)
		{
			c_tj glyph = new c_tj();
			glyph.CharId = code;
			glyph.GlyphId = map == null ? (ushort)code.get_IntValue() : map.c_938a4f6b(code.get_IntValue());
			glyphs.Add(glyph);
		}
		return glyphs;
	}

	public c_id get_FontDescriptor()
	{
		return fontDescriptor.c_68a4ba03();
	}

	public static c_rp c_5df8f0e0(c_ip context, c_id dictionary)
	{
		c_rp font = new c_rp(context);
		font.c_19c1ef09(dictionary);
		return font;
	}

	public double c_8e8a3b0a(int cid)
	{
		if (widths == null)
		{
			widths = new System.Collections.Generic.Dictionary<int, double>();
			c_ia array = w.c_68a4ba03();
			int i = 0;
			while (array != null && i + 1 < array.get_Count())
			{
				int first, last;
				double width;
				array.c_1f5be4ff(i, out first);
				c_ia list = array.c_d94be03d<c_ia>(i + 1);
				if (list != null)
				{
					for (int k = 0; k < list.get_Count(); k++)
					{
						list.c_ed085ef9(k, out width);
						widths[first + k] = width;
					}
					i += 2;
				}
				else
				{
					array.c_1f5be4ff(i + 1, out last);
					array.c_ed085ef9(i + 2, out width);
					for (int c = first; c <= last && c - first < 65536; c++)
					{
						widths[c] = width;
					}
					i += 3;
				}
			}
		}
		double result;
		if (widths.TryGetValue(cid, out result))
		{
			return result;
		}
		return dw.c_68a4ba03() == null ? 1000 : dw.c_68a4ba03().get_Value();
	}
}
