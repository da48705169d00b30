namespace ComponentPro.PdfInspector
{
	/// <summary>
	/// A part of a font read from its file (a table, subtable or record) at Offset.
	/// </summary>
	internal class FontObject
	{
		private readonly FontSource fontSource;

		public FontObject(FontSource fontSource)
		{
			this.fontSource = fontSource;
		}

		public FontSource FontSource
		{
			get { return fontSource; }
		}

		protected FontReader Reader
		{
			get { return fontSource.Reader; }
		}

		public long Offset { get; set; }

		public virtual void Read(FontReader reader)
		{
		}

		/// <summary>Writes the object in the library's own compact form (Load reads it back).</summary>
		internal virtual void Save(FontWriter writer)
		{
		}

		internal virtual void Load(FontReader reader)
		{
		}
	}

	/// <summary>
	/// A table of a TrueType font, known by its four-letter tag.
	/// </summary>
	internal abstract class FontTable : FontObject
	{
		protected FontTable(FontSource fontSource) : base(fontSource)
		{
		}

		internal abstract uint Tag { get; }
	}

	/// <summary>
	/// The four-letter tags of TrueType tables, as the big-endian numbers a font file holds.
	/// </summary>
	internal static class TableTags
	{
		public static readonly uint Cmap = FromString("cmap");

		public static readonly uint Glyf = FromString("glyf");

		public static readonly uint Head = FromString("head");

		public static readonly uint Hhea = FromString("hhea");

		public static readonly uint Hmtx = FromString("hmtx");

		public static readonly uint Kern = FromString("kern");

		public static readonly uint Loca = FromString("loca");

		public static readonly uint Maxp = FromString("maxp");

		public static uint FromString(string tag)
		{
			uint value = 0;
			for (int i = 0; i < 4; i++)
			{
				value = (value << 8) | (i < tag.Length ? (byte)tag[i] : (byte)' ');
			}
			return value;
		}

		public static string TagToString(uint tag)
		{
			return new string(new[] { (char)(tag >> 24), (char)((tag >> 16) & 0xFF), (char)((tag >> 8) & 0xFF), (char)(tag & 0xFF) });
		}
	}
}
