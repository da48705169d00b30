using System.Collections.Generic;
using System.Globalization;
using System.IO;

/// <summary>
/// One of the 14 standard fonts a PDF may name without embedding it, from the metric-compatible
/// URW font installed with Ghostscript (Debian package fonts-urw-base35): widths from its AFM
/// file, looked up by the glyph name the font's encoding gives a code, and outlines from its
/// Type 1 program (the .t1 file) read by the Type 1 code.
/// </summary>
internal class StandardFontMetrics : c_k
{
	private const string AfmFolder = "/usr/share/fonts/type1/urw-base35";

	private static readonly Dictionary<string, string> files = new Dictionary<string, string>
	{
		{ "Helvetica", "NimbusSans-Regular" }, { "Helvetica-Bold", "NimbusSans-Bold" },
		{ "Helvetica-Oblique", "NimbusSans-Italic" }, { "Helvetica-BoldOblique", "NimbusSans-BoldItalic" },
		{ "Times-Roman", "NimbusRoman-Regular" }, { "Times-Bold", "NimbusRoman-Bold" },
		{ "Times-Italic", "NimbusRoman-Italic" }, { "Times-BoldItalic", "NimbusRoman-BoldItalic" },
		{ "Courier", "NimbusMonoPS-Regular" }, { "Courier-Bold", "NimbusMonoPS-Bold" },
		{ "Courier-Oblique", "NimbusMonoPS-Italic" }, { "Courier-BoldOblique", "NimbusMonoPS-BoldItalic" },
		{ "Symbol", "StandardSymbolsPS" }, { "ZapfDingbats", "D050000L" },
		{ "Arial", "NimbusSans-Regular" }, { "Arial,Bold", "NimbusSans-Bold" },
		{ "TimesNewRoman", "NimbusRoman-Regular" }, { "TimesNewRoman,Bold", "NimbusRoman-Bold" },
		{ "CourierNew", "NimbusMonoPS-Regular" }
	};

	private static readonly Dictionary<string, Dictionary<string, double>> cache = new Dictionary<string, Dictionary<string, double>>();

	private static readonly Dictionary<string, ComponentPro.PdfInspector.LegacyProtectedStreamManager.c_oj> programs = new Dictionary<string, ComponentPro.PdfInspector.LegacyProtectedStreamManager.c_oj>();

	private readonly Dictionary<string, double> widths;

	private readonly string[] glyphNames;

	private readonly string file;

	private StandardFontMetrics(Dictionary<string, double> widths, string[] glyphNames, string file)
	{
		this.widths = widths;
		this.glyphNames = glyphNames;
		this.file = file;
	}

	/// <summary>The font's Type 1 program; null when it is not installed.</summary>
	public ComponentPro.PdfInspector.LegacyProtectedStreamManager.c_oj Program
	{
		get
		{
			lock (programs)
			{
				ComponentPro.PdfInspector.LegacyProtectedStreamManager.c_oj program;
				if (!programs.TryGetValue(file, out program))
				{
					string path = Path.Combine(AfmFolder, file + ".t1");
					program = File.Exists(path) ? new ComponentPro.PdfInspector.LegacyProtectedStreamManager.c_oj(File.ReadAllBytes(path)) : null;
					programs[file] = program;
				}
				return program;
			}
		}
	}

	/// <summary>The metrics of a standard font name (a subset prefix is ignored); null when it is not one, or its AFM is not installed.</summary>
	public static StandardFontMetrics c_4b9d2a11(string baseFont, string[] glyphNames)
	{
		if (baseFont == null)
		{
			return null;
		}
		int plus = baseFont.IndexOf('+');
		string name = plus == 6 ? baseFont.Substring(7) : baseFont;
		string file;
		if (!files.TryGetValue(name, out file))
		{
			return null;
		}
		Dictionary<string, double> widths;
		lock (cache)
		{
			if (!cache.TryGetValue(file, out widths))
			{
				widths = Read(Path.Combine(AfmFolder, file + ".afm"));
				cache[file] = widths;
			}
		}
		return widths == null ? null : new StandardFontMetrics(widths, glyphNames, file);
	}

	public override void c_a1173785(c_tj glyph)
	{
		int code = glyph.CharId.get_IntValue();
		string name = code >= 0 && code < glyphNames.Length ? glyphNames[code] : null;
		double width;
		glyph.AdvancedWidth = name != null && widths.TryGetValue(name, out width) ? width / 1000.0 : 0;
	}

	/// <summary>The outline from the Type 1 program, for a glyph known by a name the program has.</summary>
	public override void c_edf0f790(c_tj glyph, double size)
	{
		ComponentPro.PdfInspector.Private.Glyph named = glyph as ComponentPro.PdfInspector.Private.Glyph;
		if (named != null && Program != null && named.Name != null && Program.Font.CharStrings.ContainsKey(named.Name))
		{
			Program.c_edf0f790(glyph, size);
		}
	}

	/// <summary>Reads the "C code ; WX width ; N name ; ..." lines of an AFM file.</summary>
	private static Dictionary<string, double> Read(string path)
	{
		if (!File.Exists(path))
		{
			return null;
		}
		Dictionary<string, double> result = new Dictionary<string, double>();
		foreach (string line in File.ReadAllLines(path))
		{
			if (!line.StartsWith("C "))
			{
				continue;
			}
			string name = null;
			double width = -1;
			foreach (string part in line.Split(';'))
			{
				string item = part.Trim();
				if (item.StartsWith("WX "))
				{
					double.TryParse(item.Substring(3), NumberStyles.Float, CultureInfo.InvariantCulture, out width);
				}
				else if (item.StartsWith("N "))
				{
					name = item.Substring(2).Trim();
				}
			}
			if (name != null && width >= 0)
			{
				result[name] = width;
			}
		}
		return result;
	}
}
