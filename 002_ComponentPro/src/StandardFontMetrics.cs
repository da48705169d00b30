using System.Collections.Generic;
using System.Globalization;
using System.IO;

/// <summary>
/// The metrics of one of the 14 standard fonts a PDF may name without embedding it, read from
/// the AFM file of the metric-compatible URW font installed with Ghostscript (Debian package
/// fonts-urw-base35). Widths are looked up by the glyph name the font's encoding gives a code.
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

	private readonly Dictionary<string, double> widths;

	private readonly string[] glyphNames;

	private StandardFontMetrics(Dictionary<string, double> widths, string[] glyphNames)
	{
		this.widths = widths;
		this.glyphNames = glyphNames;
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
		return widths == null ? null : new StandardFontMetrics(widths, glyphNames);
	}

	public override void c_a1173785(c_tj glyph)
	{
		int code = glyph.CharId.get_IntValue();
		string name = code >= 0 && code < glyphNames.Length ? glyphNames[code] : null;
		double width;
		glyph.AdvancedWidth = name != null && widths.TryGetValue(name, out width) ? width / 1000.0 : 0;
	}

	public override void c_edf0f790(c_tj glyph, double size)
	{
		// AFM files hold metrics only; the outlines stay unset.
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
