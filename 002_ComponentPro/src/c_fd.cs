using ComponentPro.Documents.FormatProviders;

/// <summary>
/// Builds the character maps of a document's fonts: the font's ToUnicode CMap, falling back to
/// the glyph names of a simple font's encoding (through the glyph list), or to two-byte codes
/// for a composite font with an Identity encoding.
/// </summary>
internal class c_fd
{
	private readonly c_ip contentManager;

	public c_fd(c_ip contentManager)
	{
		this.contentManager = contentManager;
	}

	public c_iu c_ebb6a5cb(c_se font)
	{
		c_iu fallback = new c_iu();
		c_yj simple = font as c_yj;
		if (simple != null)
		{
			fallback.c_d772a102(new c_kp(0), new c_kp(255));
			c_sd encoding = simple.Encoding;
			for (int code = 0; code < 256; code++)
			{
				string name = encoding != null ? encoding.c_ad5a03b3((byte)code) : c_iw.StandardEncoding.c_727903b3()[code];
				// names neither in the glyph list nor of the uniXXXX / uXXXX forms have no text
				char c = name == null || !(c_iv.c_decc38bb(name) || name.StartsWith("u")) ? '\0' : c_iv.c_69ae23d3(name);
				if (c != '\0')
				{
					fallback.c_c0e66d54(new c_kp((byte)code), c.ToString());
				}
			}
		}
		else
		{
			fallback.c_d772a102(new c_kp(0, 2), new c_kp(0xFFFF, 2));
		}
		if (font.ToUnicode == null || font.ToUnicode.Reference == null)
		{
			return fallback;
		}
		c_iu cmap = new CMapParser(contentManager, font.ToUnicode).Parse();
		if (cmap.UseCMap == null)
		{
			cmap.UseCMap = fallback;
		}
		return cmap;
	}
}
