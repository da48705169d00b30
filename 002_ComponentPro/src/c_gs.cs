/// <summary>
/// Holds PDF name strings as constants and expands the abbreviated keys and filter names used in
/// inline images to their full names. c_93e31eb0 matches its argument case-sensitively and returns
/// anything it does not recognise unchanged, so full names pass through and a second call gives the
/// same result.
/// </summary>
internal static class c_gs
{
	public const string a = ".notdef";

	public const string b = "OpenType";

	public const string c = "Type1C";

	public const string d = "CIDFontType0C";

	public const string e = "CIDFontType0";

	public const string f = "CIDFontType2";

	public const string g = "MacRomanEncoding";

	public const string h = "WinAnsiEncoding";

	public const string i = "Subtype";

	public const string j = "S";

	public const string k = "D";

	public const string l = "Length";

	public const string m = "Filter";

	public const string n = "Identity";

	public const string o = "Identity-H";

	public const string p = "Identity-V";

	public const string q = "ColorSpace";

	public const string r = "BitsPerComponent";

	public const string s = "PatternType";

	public const string t = "ShadingType";

	public const string u = "FunctionType";

	public const string v = "Shading";

	/// <summary>
	/// "D" expands to Decode here, while the constant k keeps "D" as is. A null argument matches no
	/// case and comes back as null.
	/// </summary>
	public static string c_93e31eb0(string abbreviation) {
		switch (abbreviation) {
			case "BPC": {
				return "BitsPerComponent";
			}
			case "CS": {
				return "ColorSpace";
			}
			case "D": {
				return "Decode";
			}
			case "DP": {
				return "DecodeParms";
			}
			case "F": {
				return "Filter";
			}
			case "H": {
				return "Height";
			}
			case "IM": {
				return "ImageMask";
			}
			case "I": {
				return "Interpolate";
			}
			case "W": {
				return "Width";
			}
			case "AHx": {
				return "ASCIIHexDecode";
			}
			case "A85": {
				return "ASCII85Decode";
			}
			case "LZW": {
				return "LZWDecode";
			}
			case "Fl": {
				return "FlateDecode";
			}
			case "RL": {
				return "RunLengthDecode";
			}
			case "CCF": {
				return "CCITTFaxDecode";
			}
			case "DCT": {
				return "DCTDecode";
			}
			default: {
				return abbreviation;
			}
		}
	}
}
