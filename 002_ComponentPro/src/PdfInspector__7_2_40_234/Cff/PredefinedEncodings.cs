namespace PdfInspector__7_2_40_234.Cff
{
	/// <summary>
	/// The encodings a CFF font names by number instead of holding: 0 Standard, 1 Expert (read as
	/// Standard: the expert glyph names are reached through the PDF's own encoding).
	/// </summary>
	internal static class PredefinedEncodings
	{
		private sealed class Named : c_bt
		{
			private readonly string[] names;

			public Named(string[] names)
			{
				this.names = names;
			}

			public string c_84809a9b(c_br file, ushort code)
			{
				return code < names.Length && names[code] != null ? names[code] : ".notdef";
			}
		}

		public static bool IsPredefined(int offset)
		{
			return offset == 0 || offset == 1;
		}

		public static c_bt Get(int offset)
		{
			return new Named(c_iw.StandardEncoding.c_727903b3());
		}
	}
}
