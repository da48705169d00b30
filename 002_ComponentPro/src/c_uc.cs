/// <summary>
/// Works as a base class for all postscript tables.
/// </summary>
abstract class c_uc : c_lj{
    /// <summary>
    /// Table with a predefined set of names for glyphs in standard order.
    /// </summary>
    protected static System.Collections.Generic.Dictionary<string, ushort> standardIds;
    /// <summary>
    /// Table with a set of macintosh glyph names where glyph id is the position in the table.
    /// </summary>
    protected static string[] standardNames;
    /// <summary>
    /// Creates tables with standard post script names
    /// </summary>
        private static void CreateStandardNames(){
        // Fills the name-to-glyph-id map with 258 standard glyph names, ids 0 to 257 in the same
        // order as standardNames. c_xg looks names up here directly, and c_xh uses
        // standardIds.Count (258) as the number of standard names when it works out how many extra
        // name strings to read. Keys must stay unique: a repeated name would overwrite the earlier
        // entry, lower Count and shift that calculation for every font.
        standardIds = new System.Collections.Generic.Dictionary<string, ushort>();
        // Id 0 is also what c_xg and c_xh return for an unknown name, so a lookup of ".notdef" and
        // a failed lookup give the same result.
        standardIds[".notdef"] = 0;
        standardIds[".null"] = 1;
        standardIds["nonmarkingreturn"] = 2;
        // Example: c_xg.c_938a4f6b("space") returns 3 from this entry. In c_xh, a font whose name
        // index list holds 3 at position 5 maps "space" to glyph 5 instead.
        standardIds["space"] = 3;
        standardIds["exclam"] = 4;
        standardIds["quotedbl"] = 5;
        standardIds["numbersign"] = 6;
        standardIds["dollar"] = 7;
        standardIds["percent"] = 8;
        standardIds["ampersand"] = 9;
        standardIds["quotesingle"] = 10;
        standardIds["parenleft"] = 11;
        standardIds["parenright"] = 12;
        standardIds["asterisk"] = 13;
        standardIds["plus"] = 14;
        standardIds["comma"] = 15;
        standardIds["hyphen"] = 16;
        standardIds["period"] = (ushort)17;
        standardIds["slash"] = 18;
        standardIds["zero"] = 19;
        standardIds["one"] = 20;
        standardIds["two"] = 21;
        standardIds["three"] = 22;
        standardIds["four"] = 23;
        standardIds["five"] = 24;
        standardIds["six"] = 25;
        standardIds["seven"] = 26;
        standardIds["eight"] = 27;
        standardIds["nine"] = 28;
        standardIds["colon"] = 29;
        standardIds["semicolon"] = 30;
        standardIds["less"] = 31;
        standardIds["equal"] = 32;
        standardIds["greater"] = 33;
        standardIds["question"] = 34;
        standardIds["at"] = 35;
        // Keys use the default string comparer, which is case-sensitive, so "A" (36) and "a" (68)
        // are separate entries and a lookup of "A" never finds the lowercase glyph.
        standardIds["A"] = 36;
        standardIds["B"] = 37;
        standardIds["C"] = 38;
        standardIds["D"] = 39;
        standardIds["E"] = 40;
        standardIds["F"] = 41;
        standardIds["G"] = 42;
        standardIds["H"] = 43;
        standardIds["I"] = 44;
        standardIds["J"] = 45;
        standardIds["K"] = 46;
        standardIds["L"] = 47;
        standardIds["M"] = 48;
        standardIds["N"] = 49;
        standardIds["O"] = 50;
        standardIds["P"] = 51;
        standardIds["Q"] = 52;
        standardIds["R"] = 53;
        standardIds["S"] = 54;
        standardIds["T"] = 55;
        standardIds["U"] = 56;
        standardIds["V"] = 57;
        standardIds["W"] = 58;
        standardIds["X"] = 59;
        standardIds["Y"] = 60;
        standardIds["Z"] = 61;
        standardIds["bracketleft"] = 62;
        standardIds["backslash"] = 63;
        standardIds["bracketright"] = 64;
        standardIds["asciicircum"] = 65;
        standardIds["underscore"] = 66;
        standardIds["grave"] = 67;
        // Lowercase letters follow the same pattern as the uppercase ones, 32 ids higher: "a" is
        // 68 and "A" is 36.
        standardIds["a"] = 68;
        standardIds["b"] = 69;
        standardIds["c"] = 70;
        standardIds["d"] = 71;
        standardIds["e"] = 72;
        standardIds["f"] = 73;
        standardIds["g"] = 74;
        standardIds["h"] = 75;
        standardIds["i"] = 76;
        standardIds["j"] = 77;
        standardIds["k"] = 78;
        standardIds["l"] = 79;
        standardIds["m"] = 80;
        standardIds["n"] = 81;
        standardIds["o"] = 82;
        standardIds["p"] = 83;
        standardIds["q"] = 84;
        standardIds["r"] = 85;
        standardIds["s"] = 86;
        standardIds["t"] = 87;
        standardIds["u"] = 88;
        standardIds["v"] = 89;
        standardIds["w"] = 90;
        standardIds["x"] = 91;
        standardIds["y"] = 92;
        standardIds["z"] = 93;
        standardIds["braceleft"] = 94;
        standardIds["bar"] = 95;
        standardIds["braceright"] = 96;
        standardIds["asciitilde"] = 97;
        // Accented names differ only by case across ranges, for example "Adieresis" is 98 while
        // "adieresis" is 108, so callers must pass the exact spelling and case.
        standardIds["Adieresis"] = 98;
        standardIds["Aring"] = 99;
        standardIds["Ccedilla"] = 100;
        standardIds["Eacute"] = 101;
        standardIds["Ntilde"] = 102;
        standardIds["Odieresis"] = 103;
        standardIds["Udieresis"] = 104;
        standardIds["aacute"] = 105;
        standardIds["agrave"] = 106;
        standardIds["acircumflex"] = 107;
        standardIds["adieresis"] = 108;
        standardIds["atilde"] = 109;
        standardIds["aring"] = 110;
        standardIds["ccedilla"] = 111;
        standardIds["eacute"] = 112;
        standardIds["egrave"] = 113;
        standardIds["ecircumflex"] = 114;
        standardIds["edieresis"] = 115;
        standardIds["iacute"] = 116;
        standardIds["igrave"] = 117;
        standardIds["icircumflex"] = 118;
        standardIds["idieresis"] = 119;
        standardIds["ntilde"] = 120;
        standardIds["oacute"] = 121;
        standardIds["ograve"] = 122;
        standardIds["ocircumflex"] = 123;
        standardIds["odieresis"] = 124;
        standardIds["otilde"] = 125;
        standardIds["uacute"] = 126;
        standardIds["ugrave"] = 127;
        standardIds["ucircumflex"] = 128;
        standardIds["udieresis"] = 129;
        standardIds["dagger"] = 130;
        standardIds["degree"] = 131;
        standardIds["cent"] = 132;
        standardIds["sterling"] = 133;
        standardIds["section"] = 134;
        standardIds["bullet"] = 135;
        standardIds["paragraph"] = 136;
        standardIds["germandbls"] = 137;
        standardIds["registered"] = 138;
        standardIds["copyright"] = 139;
        standardIds["trademark"] = 140;
        standardIds["acute"] = 141;
        standardIds["dieresis"] = 142;
        standardIds["notequal"] = 143;
        standardIds["AE"] = 144;
        standardIds["Oslash"] = 145;
        standardIds["infinity"] = 146;
        standardIds["plusminus"] = 147;
        standardIds["lessequal"] = 148;
        standardIds["greaterequal"] = 149;
        standardIds["yen"] = 150;
        standardIds["mu"] = 151;
        standardIds["partialdiff"] = 152;
        standardIds["summation"] = 153;
        standardIds["product"] = 154;
        standardIds["pi"] = 155;
        standardIds["integral"] = 156;
        standardIds["ordfeminine"] = 157;
        standardIds["ordmasculine"] = 158;
        standardIds["Omega"] = 159;
        standardIds["ae"] = 160;
        standardIds["oslash"] = 161;
        standardIds["questiondown"] = 162;
        standardIds["exclamdown"] = 163;
        standardIds["logicalnot"] = 164;
        standardIds["radical"] = 165;
        standardIds["florin"] = 166;
        standardIds["approxequal"] = 167;
        standardIds["Delta"] = 168;
        standardIds["guillemotleft"] = 169;
        standardIds["guillemotright"] = 170;
        standardIds["ellipsis"] = 171;
        standardIds["nonbreakingspace"] = 172;
        standardIds["Agrave"] = 173;
        standardIds["Atilde"] = 174;
        standardIds["Otilde"] = 175;
        standardIds["OE"] = 176;
        standardIds["oe"] = 177;
        standardIds["endash"] = 178;
        standardIds["emdash"] = 179;
        standardIds["quotedblleft"] = 180;
        standardIds["quotedblright"] = 181;
        standardIds["quoteleft"] = 182;
        standardIds["quoteright"] = 183;
        standardIds["divide"] = 184;
        standardIds["lozenge"] = 185;
        standardIds["ydieresis"] = 186;
        standardIds["Ydieresis"] = 187;
        standardIds["fraction"] = 188;
        standardIds["currency"] = 189;
        standardIds["guilsinglleft"] = 190;
        standardIds["guilsinglright"] = 191;
        standardIds["fi"] = 192;
        standardIds["fl"] = 193;
        standardIds["daggerdbl"] = 194;
        standardIds["periodcentered"] = 195;
        standardIds["quotesinglbase"] = 196;
        standardIds["quotedblbase"] = 197;
        standardIds["perthousand"] = 198;
        standardIds["Acircumflex"] = 199;
        standardIds["Ecircumflex"] = 200;
        standardIds["Aacute"] = 201;
        standardIds["Edieresis"] = 202;
        standardIds["Egrave"] = 203;
        standardIds["Iacute"] = 204;
        standardIds["Icircumflex"] = 205;
        standardIds["Idieresis"] = 206;
        standardIds["Igrave"] = 207;
        standardIds["Oacute"] = 208;
        standardIds["Ocircumflex"] = 209;
        standardIds["apple"] = 210;
        standardIds["Ograve"] = 211;
        standardIds["Uacute"] = 212;
        standardIds["Ucircumflex"] = 213;
        standardIds["Ugrave"] = 214;
        standardIds["dotlessi"] = 215;
        standardIds["circumflex"] = 216;
        standardIds["tilde"] = 217;
        standardIds["macron"] = 218;
        standardIds["breve"] = 219;
        standardIds["dotaccent"] = 220;
        standardIds["ring"] = 221;
        standardIds["cedilla"] = 222;
        standardIds["hungarumlaut"] = 223;
        standardIds["ogonek"] = 224;
        standardIds["caron"] = 225;
        standardIds["Lslash"] = 226;
        standardIds["lslash"] = 227;
        standardIds["Scaron"] = 228;
        standardIds["scaron"] = 229;
        standardIds["Zcaron"] = 230;
        standardIds["zcaron"] = 231;
        standardIds["brokenbar"] = 232;
        standardIds["Eth"] = 233;
        standardIds["eth"] = 234;
        standardIds["Yacute"] = 235;
        standardIds["yacute"] = 236;
        standardIds["Thorn"] = 237;
        standardIds["thorn"] = 238;
        standardIds["minus"] = 239;
        standardIds["multiply"] = 240;
        standardIds["onesuperior"] = 241;
        standardIds["twosuperior"] = 242;
        standardIds["threesuperior"] = 243;
        standardIds["onehalf"] = 244;
        standardIds["onequarter"] = 245;
        standardIds["threequarters"] = 246;
        standardIds["franc"] = 247;
        standardIds["Gbreve"] = 248;
        standardIds["gbreve"] = 249;
        standardIds["Idotaccent"] = 250;
        standardIds["Scedilla"] = 251;
        standardIds["scedilla"] = 252;
        standardIds["Cacute"] = 253;
        standardIds["cacute"] = 254;
        standardIds["Ccaron"] = 255;
        standardIds["ccaron"] = 256;
        // The last standard id is 257, so Count ends at 258. c_xh starts its largest index at
        // Count - 1 = 257, so a font whose indices never exceed 257 reads 257 - 258 + 1 = 0 extra
        // strings.
        standardIds["dcroat"] = 257;

        // The array is the reverse of standardIds: slot i holds the name whose id is i, and its
        // Length (258) is the boundary c_xh uses. An index below 258 is a standard name. An index
        // of 258 or more points into the font's own strings at index - 258, so 260 resolves to
        // stringData[2].
        standardNames = new string[258];
        // Slot 0 must match the id 0 entry above; if the two tables drift apart, c_xh would give
        // glyphs names that c_xg maps to different ids.
        standardNames[0] = ".notdef";
        standardNames[1] = ".null";
        standardNames[2] = "nonmarkingreturn";
        standardNames[3] = "space";
        standardNames[4] = "exclam";
        standardNames[5] = "quotedbl";
        standardNames[6] = "numbersign";
        standardNames[7] = "dollar";
        standardNames[8] = "percent";
        standardNames[9] = "ampersand";
        standardNames[10] = "quotesingle";
        standardNames[11] = "parenleft";
        standardNames[12] = "parenright";
        standardNames[13] = "asterisk";
        standardNames[14] = "plus";
        standardNames[15] = "comma";
        standardNames[16] = "hyphen";
        standardNames[17] = "period";
        standardNames[18] = "slash";
        standardNames[19] = "zero";
        standardNames[20] = "one";
        standardNames[21] = "two";
        standardNames[22] = "three";
        standardNames[23] = "four";
        standardNames[24] = "five";
        standardNames[25] = "six";
        standardNames[26] = "seven";
        standardNames[27] = "eight";
        standardNames[28] = "nine";
        standardNames[29] = "colon";
        standardNames[30] = "semicolon";
        standardNames[31] = "less";
        standardNames[32] = "equal";
        standardNames[33] = "greater";
        standardNames[34] = "question";
        standardNames[35] = "at";
        standardNames[36] = "A";
        standardNames[37] = "B";
        standardNames[38] = "C";
        standardNames[39] = "D";
        standardNames[40] = "E";
        standardNames[41] = "F";
        standardNames[42] = "G";
        standardNames[43] = "H";
        standardNames[44] = "I";
        standardNames[45] = "J";
        standardNames[46] = "K";
        standardNames[47] = "L";
        standardNames[48] = "M";
        standardNames[49] = "N";
        standardNames[50] = "O";
        standardNames[51] = "P";
        standardNames[52] = "Q";
        standardNames[53] = "R";
        standardNames[54] = "S";
        standardNames[55] = "T";
        standardNames[56] = "U";
        standardNames[57] = "V";
        standardNames[58] = "W";
        standardNames[59] = "X";
        standardNames[60] = "Y";
        standardNames[61] = "Z";
        standardNames[62] = "bracketleft";
        standardNames[63] = "backslash";
        standardNames[64] = "bracketright";
        standardNames[65] = "asciicircum";
        standardNames[66] = "underscore";
        standardNames[67] = "grave";
        standardNames[68] = "a";
        standardNames[69] = "b";
        standardNames[70] = "c";
        standardNames[71] = "d";
        standardNames[72] = "e";
        standardNames[73] = "f";
        standardNames[74] = "g";
        standardNames[75] = "h";
        standardNames[76] = "i";
        standardNames[77] = "j";
        standardNames[78] = "k";
        standardNames[79] = "l";
        standardNames[80] = "m";
        standardNames[81] = "n";
        standardNames[82] = "o";
        standardNames[83] = "p";
        standardNames[84] = "q";
        standardNames[85] = "r";
        standardNames[86] = "s";
        standardNames[87] = "t";
        standardNames[88] = "u";
        standardNames[89] = "v";
        standardNames[90] = "w";
        standardNames[91] = "x";
        standardNames[92] = "y";
        standardNames[93] = "z";
        standardNames[94] = "braceleft";
        standardNames[95] = "bar";
        standardNames[96] = "braceright";
        standardNames[97] = "asciitilde";
        standardNames[98] = "Adieresis";
        standardNames[99] = "Aring";
        standardNames[100] = "Ccedilla";
        standardNames[101] = "Eacute";
        standardNames[102] = "Ntilde";
        standardNames[103] = "Odieresis";
        standardNames[104] = "Udieresis";
        standardNames[105] = "aacute";
        standardNames[106] = "agrave";
        standardNames[107] = "acircumflex";
        standardNames[108] = "adieresis";
        standardNames[109] = "atilde";
        standardNames[110] = "aring";
        standardNames[111] = "ccedilla";
        standardNames[112] = "eacute";
        standardNames[113] = "egrave";
        standardNames[114] = "ecircumflex";
        standardNames[115] = "edieresis";
        standardNames[116] = "iacute";
        standardNames[117] = "igrave";
        standardNames[118] = "icircumflex";
        standardNames[119] = "idieresis";
        standardNames[120] = "ntilde";
        standardNames[121] = "oacute";
        standardNames[122] = "ograve";
        standardNames[123] = "ocircumflex";
        standardNames[124] = "odieresis";
        standardNames[125] = "otilde";
        standardNames[126] = "uacute";
        standardNames[127] = "ugrave";
        standardNames[128] = "ucircumflex";
        standardNames[129] = "udieresis";
        standardNames[130] = "dagger";
        standardNames[131] = "degree";
        standardNames[132] = "cent";
        standardNames[133] = "sterling";
        standardNames[134] = "section";
        standardNames[135] = "bullet";
        standardNames[136] = "paragraph";
        standardNames[137] = "germandbls";
        standardNames[138] = "registered";
        standardNames[139] = "copyright";
        standardNames[140] = "trademark";
        standardNames[141] = "acute";
        standardNames[142] = "dieresis";
        standardNames[143] = "notequal";
        standardNames[144] = "AE";
        standardNames[145] = "Oslash";
        standardNames[146] = "infinity";
        standardNames[147] = "plusminus";
        standardNames[148] = "lessequal";
        standardNames[149] = "greaterequal";
        standardNames[150] = "yen";
        standardNames[151] = "mu";
        standardNames[152] = "partialdiff";
        standardNames[153] = "summation";
        standardNames[154] = "product";
        standardNames[155] = "pi";
        standardNames[156] = "integral";
        standardNames[157] = "ordfeminine";
        standardNames[158] = "ordmasculine";
        standardNames[159] = "Omega";
        standardNames[160] = "ae";
        standardNames[161] = "oslash";
        standardNames[162] = "questiondown";
        standardNames[163] = "exclamdown";
        standardNames[164] = "logicalnot";
        standardNames[165] = "radical";
        standardNames[166] = "florin";
        standardNames[167] = "approxequal";
        standardNames[168] = "Delta";
        standardNames[169] = "guillemotleft";
        standardNames[170] = "guillemotright";
        standardNames[171] = "ellipsis";
        standardNames[172] = "nonbreakingspace";
        standardNames[173] = "Agrave";
        standardNames[174] = "Atilde";
        standardNames[175] = "Otilde";
        standardNames[176] = "OE";
        standardNames[177] = "oe";
        standardNames[178] = "endash";
        standardNames[179] = "emdash";
        standardNames[180] = "quotedblleft";
        standardNames[181] = "quotedblright";
        standardNames[182] = "quoteleft";
        standardNames[183] = "quoteright";
        standardNames[184] = "divide";
        standardNames[185] = "lozenge";
        standardNames[186] = "ydieresis";
        standardNames[187] = "Ydieresis";
        standardNames[188] = "fraction";
        standardNames[189] = "currency";
        standardNames[190] = "guilsinglleft";
        standardNames[191] = "guilsinglright";
        standardNames[192] = "fi";
        standardNames[193] = "fl";
        standardNames[194] = "daggerdbl";
        standardNames[195] = "periodcentered";
        standardNames[196] = "quotesinglbase";
        standardNames[197] = "quotedblbase";
        standardNames[198] = "perthousand";
        standardNames[199] = "Acircumflex";
        standardNames[200] = "Ecircumflex";
        standardNames[201] = "Aacute";
        standardNames[202] = "Edieresis";
        standardNames[203] = "Egrave";
        standardNames[204] = "Iacute";
        standardNames[205] = "Icircumflex";
        standardNames[206] = "Idieresis";
        standardNames[207] = "Igrave";
        standardNames[208] = "Oacute";
        standardNames[209] = "Ocircumflex";
        standardNames[210] = "apple";
        standardNames[211] = "Ograve";
        standardNames[212] = "Uacute";
        standardNames[213] = "Ucircumflex";
        standardNames[214] = "Ugrave";
        standardNames[215] = "dotlessi";
        standardNames[216] = "circumflex";
        standardNames[217] = "tilde";
        standardNames[218] = "macron";
        standardNames[219] = "breve";
        standardNames[220] = "dotaccent";
        standardNames[221] = "ring";
        standardNames[222] = "cedilla";
        standardNames[223] = "hungarumlaut";
        standardNames[224] = "ogonek";
        standardNames[225] = "caron";
        standardNames[226] = "Lslash";
        standardNames[227] = "lslash";
        standardNames[228] = "Scaron";
        standardNames[229] = "scaron";
        standardNames[230] = "Zcaron";
        standardNames[231] = "zcaron";
        standardNames[232] = "brokenbar";
        standardNames[233] = "Eth";
        standardNames[234] = "eth";
        standardNames[235] = "Yacute";
        standardNames[236] = "yacute";
        standardNames[237] = "Thorn";
        standardNames[238] = "thorn";
        standardNames[239] = "minus";
        standardNames[240] = "multiply";
        standardNames[241] = "onesuperior";
        standardNames[242] = "twosuperior";
        standardNames[243] = "threesuperior";
        standardNames[244] = "onehalf";
        standardNames[245] = "onequarter";
        standardNames[246] = "threequarters";
        standardNames[247] = "franc";
        standardNames[248] = "Gbreve";
        standardNames[249] = "gbreve";
        standardNames[250] = "Idotaccent";
        standardNames[251] = "Scedilla";
        standardNames[252] = "scedilla";
        standardNames[253] = "Cacute";
        standardNames[254] = "cacute";
        standardNames[255] = "Ccaron";
        standardNames[256] = "ccaron";
        // The array is filled through index 257. A slot left empty would stay null, and c_xh would
        // throw when it used that null as a dictionary key.
        standardNames[257] = "dcroat";
    }
    /// <summary>
    /// Gets an instance of a given format which we will start using.
    /// </summary>
    public static c_uc c_d413a71c(c_li fontSource, c_lh reader){
        // Reads the table version as a float through the reader; only this value decides which
        // subclass is built.
        float version = reader.c_de41a1b2();
        c_uc result = null;
        // Each branch compares for exact equality, so only 1.0, 2.0 and 3.0 are accepted; a value
        // such as 2.5 or 4.0 falls through to the else branch.
        if(version == 1.0f){
            // c_xg keeps the inherited header read and answers lookups from standardIds alone, so
            // it reads no per-glyph data.
            result = new c_xg(fontSource);
        }
        else if(version == 2.0f){
            // c_xh extends the header read with a glyph count, one name index per glyph and any
            // extra name strings, and then builds its own lookup table.
            result = new c_xh(fontSource);
        }
        else if(version == 3.0f){
            // c_xi reads only the shared header, and its lookup returns 0 for every name.
            result = new c_xi(fontSource);
        }
        else{
            // Returns without reading any further from the reader, so callers must expect null for
            // an unrecognised version.
            return null;
        }
        // The chosen subclass reads its own fields. Subclasses that add fields call the base read
        // first, so the header fields are consumed before the glyph data that follows them.
        result.c_19bbef13(reader);
        // The returned table is already read; c_xh's name lookup depends on this read having built
        // its dictionary.
        return result;
    }
    /// <summary>
    /// The static constructor runs CreateStandardNames once, before any static member is used or
    /// the first instance of c_uc or a subclass is created, so both shared tables are filled before
    /// any lookup.
    /// </summary>
    static c_uc() { CreateStandardNames(); }
    /// <summary>
    /// Creates an instance of any post script table. The inheriting class decides
    /// which one.
    /// </summary>
    public c_uc(c_li fontSource) : base(fontSource){
    }
    /// <summary>
    /// Gets the 4 letter unique tag name for this table.
    /// </summary>
    /// <value>4 letter unique tag name in file.</value>
    internal override uint Tag{
        get{
            // The table tag comes from the shared constant c_bq.n rather than from the file, so
            // every instance reports the same tag whatever its version.
            return c_bq.n;
        }
    }
    /// <summary>
    /// Abstract method for reading all data.
    /// </summary>
    public override void c_19bbef13(c_lh reader){
        // Reads the fixed header fields in file order and keeps none of them. They are read only
        // to move the reader past them, so any data a subclass reads next starts at the right
        // position.
        reader.c_de41a1b2(); // Version
        // The italic angle and underline position are each read with the same call, one after the
        // other; removing either one would shift every later field.
        reader.c_d07fce10(); // ItalicAngle
        reader.c_d07fce10(); // Underlined Position
        // From here on, five fields are read with c_559fcf4b one after another, in the order named
        // in the comments; the count and order must match the file layout.
        reader.c_559fcf4b(); // Is Fixed Pitch
        // The memory fields are discarded like the rest, but each still has to be read, because
        // c_xh reads its glyph count directly after the last one.
        reader.c_559fcf4b(); // Min Memory 42
        reader.c_559fcf4b(); // Max Memory 42
        reader.c_559fcf4b(); // Min Memory 1
        // This is the last header field. c_xh's glyph count follows immediately, so reading one
        // field too few or too many here would corrupt every name index c_xh reads.
        reader.c_559fcf4b(); // Max Memory 1
    }
    /// <summary>
    /// Gets the glyph id for a given name.
    /// </summary>
    public abstract ushort c_938a4f6b(
            string name);
}
