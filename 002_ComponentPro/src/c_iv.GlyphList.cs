using System.Collections.Generic;

/// <summary>
/// The glyph name list c_iv resolves names with: the names of the standard encodings and their
/// Unicode values (Adobe Glyph List); other names go through the "uniXXXX" / "uXXXX" forms.
/// </summary>
internal static partial class c_iv {

	static c_iv() {
		s_glyphNameMap = new Dictionary<string, char> {
			{"A",'\u0041'}, {"AE",'\u00C6'}, {"Aacute",'\u00C1'}, {"Acircumflex",'\u00C2'}, {"Adieresis",'\u00C4'}, {"Agrave",'\u00C0'},
			{"Aring",'\u00C5'}, {"Atilde",'\u00C3'}, {"B",'\u0042'}, {"C",'\u0043'}, {"Ccedilla",'\u00C7'}, {"D",'\u0044'},
			{"E",'\u0045'}, {"Eacute",'\u00C9'}, {"Ecircumflex",'\u00CA'}, {"Edieresis",'\u00CB'}, {"Egrave",'\u00C8'}, {"Eth",'\u00D0'},
			{"Euro",'\u20AC'}, {"F",'\u0046'}, {"G",'\u0047'}, {"H",'\u0048'}, {"I",'\u0049'}, {"Iacute",'\u00CD'},
			{"Icircumflex",'\u00CE'}, {"Idieresis",'\u00CF'}, {"Igrave",'\u00CC'}, {"J",'\u004A'}, {"K",'\u004B'}, {"L",'\u004C'},
			{"Lslash",'\u0141'}, {"M",'\u004D'}, {"N",'\u004E'}, {"Ntilde",'\u00D1'}, {"O",'\u004F'}, {"OE",'\u0152'},
			{"Oacute",'\u00D3'}, {"Ocircumflex",'\u00D4'}, {"Odieresis",'\u00D6'}, {"Ograve",'\u00D2'}, {"Oslash",'\u00D8'}, {"Otilde",'\u00D5'},
			{"P",'\u0050'}, {"Q",'\u0051'}, {"R",'\u0052'}, {"S",'\u0053'}, {"Scaron",'\u0160'}, {"T",'\u0054'},
			{"Thorn",'\u00DE'}, {"U",'\u0055'}, {"Uacute",'\u00DA'}, {"Ucircumflex",'\u00DB'}, {"Udieresis",'\u00DC'}, {"Ugrave",'\u00D9'},
			{"V",'\u0056'}, {"W",'\u0057'}, {"X",'\u0058'}, {"Y",'\u0059'}, {"Yacute",'\u00DD'}, {"Ydieresis",'\u0178'},
			{"Z",'\u005A'}, {"Zcaron",'\u017D'}, {"a",'\u0061'}, {"aacute",'\u00E1'}, {"acircumflex",'\u00E2'}, {"acute",'\u00B4'},
			{"adieresis",'\u00E4'}, {"ae",'\u00E6'}, {"agrave",'\u00E0'}, {"ampersand",'\u0026'}, {"aring",'\u00E5'}, {"asciicircum",'\u005E'},
			{"asciitilde",'\u007E'}, {"asterisk",'\u002A'}, {"at",'\u0040'}, {"atilde",'\u00E3'}, {"b",'\u0062'}, {"backslash",'\u005C'},
			{"bar",'\u007C'}, {"braceleft",'\u007B'}, {"braceright",'\u007D'}, {"bracketleft",'\u005B'}, {"bracketright",'\u005D'}, {"breve",'\u02D8'},
			{"brokenbar",'\u00A6'}, {"bullet",'\u2022'}, {"c",'\u0063'}, {"caron",'\u02C7'}, {"ccedilla",'\u00E7'}, {"cedilla",'\u00B8'},
			{"cent",'\u00A2'}, {"circumflex",'\u02C6'}, {"colon",'\u003A'}, {"comma",'\u002C'}, {"copyright",'\u00A9'}, {"currency",'\u00A4'},
			{"d",'\u0064'}, {"dagger",'\u2020'}, {"daggerdbl",'\u2021'}, {"degree",'\u00B0'}, {"dieresis",'\u00A8'}, {"divide",'\u00F7'},
			{"dollar",'\u0024'}, {"dotaccent",'\u02D9'}, {"dotlessi",'\u0131'}, {"e",'\u0065'}, {"eacute",'\u00E9'}, {"ecircumflex",'\u00EA'},
			{"edieresis",'\u00EB'}, {"egrave",'\u00E8'}, {"eight",'\u0038'}, {"ellipsis",'\u2026'}, {"emdash",'\u2014'}, {"endash",'\u2013'},
			{"equal",'\u003D'}, {"eth",'\u00F0'}, {"exclam",'\u0021'}, {"exclamdown",'\u00A1'}, {"f",'\u0066'}, {"fi",'\uFB01'},
			{"five",'\u0035'}, {"fl",'\uFB02'}, {"florin",'\u0192'}, {"four",'\u0034'}, {"fraction",'\u2044'}, {"g",'\u0067'},
			{"germandbls",'\u00DF'}, {"grave",'\u0060'}, {"greater",'\u003E'}, {"guillemotleft",'\u00AB'}, {"guillemotright",'\u00BB'}, {"guilsinglleft",'\u2039'},
			{"guilsinglright",'\u203A'}, {"h",'\u0068'}, {"hungarumlaut",'\u02DD'}, {"hyphen",'\u002D'}, {"i",'\u0069'}, {"iacute",'\u00ED'},
			{"icircumflex",'\u00EE'}, {"idieresis",'\u00EF'}, {"igrave",'\u00EC'}, {"j",'\u006A'}, {"k",'\u006B'}, {"l",'\u006C'},
			{"less",'\u003C'}, {"logicalnot",'\u00AC'}, {"lslash",'\u0142'}, {"m",'\u006D'}, {"macron",'\u00AF'}, {"mu",'\u00B5'},
			{"multiply",'\u00D7'}, {"n",'\u006E'}, {"nine",'\u0039'}, {"ntilde",'\u00F1'}, {"numbersign",'\u0023'}, {"o",'\u006F'},
			{"oacute",'\u00F3'}, {"ocircumflex",'\u00F4'}, {"odieresis",'\u00F6'}, {"oe",'\u0153'}, {"ogonek",'\u02DB'}, {"ograve",'\u00F2'},
			{"one",'\u0031'}, {"onehalf",'\u00BD'}, {"onequarter",'\u00BC'}, {"onesuperior",'\u00B9'}, {"ordfeminine",'\u00AA'}, {"ordmasculine",'\u00BA'},
			{"oslash",'\u00F8'}, {"otilde",'\u00F5'}, {"p",'\u0070'}, {"paragraph",'\u00B6'}, {"parenleft",'\u0028'}, {"parenright",'\u0029'},
			{"percent",'\u0025'}, {"period",'\u002E'}, {"periodcentered",'\u00B7'}, {"perthousand",'\u2030'}, {"plus",'\u002B'}, {"plusminus",'\u00B1'},
			{"q",'\u0071'}, {"question",'\u003F'}, {"questiondown",'\u00BF'}, {"quotedbl",'\u0022'}, {"quotedblbase",'\u201E'}, {"quotedblleft",'\u201C'},
			{"quotedblright",'\u201D'}, {"quoteleft",'\u2018'}, {"quoteright",'\u2019'}, {"quotesinglbase",'\u201A'}, {"quotesingle",'\u0027'}, {"r",'\u0072'},
			{"registered",'\u00AE'}, {"ring",'\u02DA'}, {"s",'\u0073'}, {"scaron",'\u0161'}, {"section",'\u00A7'}, {"semicolon",'\u003B'},
			{"seven",'\u0037'}, {"six",'\u0036'}, {"slash",'\u002F'}, {"space",'\u0020'}, {"sterling",'\u00A3'}, {"t",'\u0074'},
			{"thorn",'\u00FE'}, {"three",'\u0033'}, {"threequarters",'\u00BE'}, {"threesuperior",'\u00B3'}, {"tilde",'\u02DC'}, {"trademark",'\u2122'},
			{"two",'\u0032'}, {"twosuperior",'\u00B2'}, {"u",'\u0075'}, {"uacute",'\u00FA'}, {"ucircumflex",'\u00FB'}, {"udieresis",'\u00FC'},
			{"ugrave",'\u00F9'}, {"underscore",'\u005F'}, {"v",'\u0076'}, {"w",'\u0077'}, {"x",'\u0078'}, {"y",'\u0079'},
			{"yacute",'\u00FD'}, {"ydieresis",'\u00FF'}, {"yen",'\u00A5'}, {"z",'\u007A'}, {"zcaron",'\u017E'}, {"zero",'\u0030'},
		};
	}
}
