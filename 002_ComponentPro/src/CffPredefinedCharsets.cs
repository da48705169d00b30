/*
 * Holds the three predefined charsets of the CFF font format as fixed tables of SID values and
 * hands out copies of them by charset id. The static constructor builds all three instances once,
 * before any static member is used, so GetCharset can dereference the fields without null checks.
 * GetCharset maps ids 0, 1 and 2 to IsoAdobe, Expert and ExpertSubset, and IsPredefined accepts
 * exactly that set of ids. Each lookup goes through GetSids, which returns a new array, so the
 * shared tables are read-only from the caller's side.
 */
using System.Linq;

/// <summary>
/// Instances exist only as the three static tables below; the class has no public constructor path
/// that fills sids, so callers work through the static methods and not through their own instances.
/// </summary>
internal class CffPredefinedCharsets
{
    #region Fields

    /// <summary>
    /// Charset id 0 in GetCharset; filled by InitIsoAdobe with 228 entries whose values run 1 to
    /// 228.
    /// </summary>
    public static CffPredefinedCharsets IsoAdobe;
    /// <summary>
    /// Charset id 1 in GetCharset; filled by InitExpert with 165 entries.
    /// </summary>
    public static CffPredefinedCharsets Expert;
    /// <summary>
    /// Charset id 2 in GetCharset; filled by InitExpertSubset with 86 entries, each of which also
    /// appears in Expert in the same relative order.
    /// </summary>
    public static CffPredefinedCharsets ExpertSubset;

    /// <summary>
    /// The table of this instance, one ushort SID per position; it is written only by the Init
    /// methods and read only through GetSids, which copies it.
    /// </summary>
    private ushort[] sids;

    #endregion
    #region Methods

    /// <summary>
    /// Returns a fresh copy of the predefined table for a charset id, or null when the id names no
    /// predefined charset. For example, GetCharset(1) returns a 165-element array starting with 1,
    /// 229, 230, while GetCharset(3) or GetCharset(-1) falls to the default case and returns null.
    /// Because each call copies, callers may modify the result without affecting later lookups, at
    /// the cost of one allocation per call.
    /// </summary>
    public static ushort[] GetCharset(int id)
    {
        int charsetId = id;
        // The case labels here must stay in step with the ids accepted by IsPredefined, otherwise
        // a caller that tests IsPredefined first could receive null for an id it was told is
        // predefined.
        switch (charsetId) {
        case 0:
        return IsoAdobe.GetSids();
        case 1:
        return Expert.GetSids();
        case 2:
        return ExpertSubset.GetSids();
        // Any id outside 0 to 2 ends here; callers must handle the null result instead of
        // expecting an empty array.
        default:
        return null;
        }
    }

    /// <summary>
    /// Tells a caller whether an id can be resolved through GetCharset; it returns true for exactly
    /// the ids 0, 1 and 2 that have non-null cases there, and false for every other value,
    /// including negatives.
    /// </summary>
    public static bool IsPredefined(int id)
    {
        return id == 0 || id == 1 || id == 2;
    }
    /// <summary>
    /// Builds the 86-entry table for charset id 2. The array length must match the highest index
    /// assigned plus one: a smaller length throws IndexOutOfRangeException during the static
    /// constructor, and a larger one leaves trailing entries at zero.
    /// </summary>
    private static void InitExpertSubset()
    {
        ExpertSubset = new CffPredefinedCharsets();
        // Sized for indices 0 to 85, matching the last assignment below.
        ExpertSubset.sids = new ushort[86];
        // Both expert tables begin with the value 1 at index 0, the same first value as IsoAdobe.
        ExpertSubset.sids[0] = 1;
        ExpertSubset.sids[1] = 231;
        ExpertSubset.sids[2] = 232;
        ExpertSubset.sids[3] = 235;
        ExpertSubset.sids[4] = 236;
        ExpertSubset.sids[5] = 237;
        ExpertSubset.sids[6] = 238;
        // The sequence leaves the ascending run here and drops back to lower values; the order
        // matters because a caller reads a position in the array, so entries must not be sorted or
        // deduplicated.
        ExpertSubset.sids[7] = 13;
        ExpertSubset.sids[8] = 14;
        ExpertSubset.sids[9] = 15;
        ExpertSubset.sids[10] = 99;
        ExpertSubset.sids[11] = 239;
        ExpertSubset.sids[12] = 240;
        ExpertSubset.sids[13] = 241;
        ExpertSubset.sids[14] = 242;
        ExpertSubset.sids[15] = 243;
        ExpertSubset.sids[16] = 244;
        ExpertSubset.sids[17] = 245;
        ExpertSubset.sids[18] = 246;
        ExpertSubset.sids[19] = 247;
        ExpertSubset.sids[20] = 248;
        ExpertSubset.sids[21] = 27;
        ExpertSubset.sids[22] = 28;
        ExpertSubset.sids[23] = 249;
        ExpertSubset.sids[24] = 250;
        ExpertSubset.sids[25] = 251;
        ExpertSubset.sids[26] = 253;
        ExpertSubset.sids[27] = 254;
        ExpertSubset.sids[28] = 255;
        ExpertSubset.sids[29] = 256;
        ExpertSubset.sids[30] = 257;
        ExpertSubset.sids[31] = 258;
        ExpertSubset.sids[32] = 259;
        ExpertSubset.sids[33] = 260;
        ExpertSubset.sids[34] = 261;
        ExpertSubset.sids[35] = 262;
        ExpertSubset.sids[36] = 263;
        ExpertSubset.sids[37] = 264;
        ExpertSubset.sids[38] = 265;
        ExpertSubset.sids[39] = 266;
        ExpertSubset.sids[40] = 109;
        ExpertSubset.sids[41] = 110;
        ExpertSubset.sids[42] = 267;
        ExpertSubset.sids[43] = 268;
        ExpertSubset.sids[44] = 269;
        ExpertSubset.sids[45] = 270;
        ExpertSubset.sids[46] = 272;
        // From here the subset skips values that Expert lists, such as 273 to 299, so positions in
        // this table do not line up with positions in Expert.
        ExpertSubset.sids[47] = 300;
        ExpertSubset.sids[48] = 301;
        ExpertSubset.sids[49] = 302;
        ExpertSubset.sids[50] = 305;
        ExpertSubset.sids[51] = 314;
        ExpertSubset.sids[52] = 315;
        ExpertSubset.sids[53] = 158;
        ExpertSubset.sids[54] = 155;
        ExpertSubset.sids[55] = 163;
        ExpertSubset.sids[56] = 320;
        ExpertSubset.sids[57] = 321;
        ExpertSubset.sids[58] = 322;
        ExpertSubset.sids[59] = 323;
        ExpertSubset.sids[60] = 324;
        ExpertSubset.sids[61] = 325;
        ExpertSubset.sids[62] = 326;
        ExpertSubset.sids[63] = 150;
        ExpertSubset.sids[64] = 164;
        ExpertSubset.sids[65] = 169;
        ExpertSubset.sids[66] = 327;
        ExpertSubset.sids[67] = 328;
        ExpertSubset.sids[68] = 329;
        ExpertSubset.sids[69] = 330;
        ExpertSubset.sids[70] = 331;
        ExpertSubset.sids[71] = 332;
        ExpertSubset.sids[72] = 333;
        ExpertSubset.sids[73] = 334;
        ExpertSubset.sids[74] = 335;
        ExpertSubset.sids[75] = 336;
        ExpertSubset.sids[76] = 337;
        ExpertSubset.sids[77] = 338;
        ExpertSubset.sids[78] = 339;
        ExpertSubset.sids[79] = 340;
        ExpertSubset.sids[80] = 341;
        ExpertSubset.sids[81] = 342;
        ExpertSubset.sids[82] = 343;
        ExpertSubset.sids[83] = 344;
        ExpertSubset.sids[84] = 345;
        ExpertSubset.sids[85] = 346;
    }

    /// <summary>
    /// Builds the 165-entry table for charset id 1. As with the other Init methods, it replaces the
    /// static field with a new instance, so calling it again would discard any earlier table; the
    /// static constructor calls it exactly once.
    /// </summary>
    private static void InitExpert()
    {
        Expert = new CffPredefinedCharsets();
        // Sized for indices 0 to 164, matching the last assignment below.
        Expert.sids = new ushort[165];
        Expert.sids[0] = 1;
        Expert.sids[1] = 229;
        Expert.sids[2] = 230;
        Expert.sids[3] = 231;
        Expert.sids[4] = 232;
        Expert.sids[5] = 233;
        Expert.sids[6] = 234;
        Expert.sids[7] = 235;
        Expert.sids[8] = 236;
        Expert.sids[9] = 237;
        Expert.sids[10] = 238;
        // Like ExpertSubset, the table interleaves lower values between ascending runs;
        // ExpertSubset keeps this same stretch, 13, 14, 15, 99, in the same order.
        Expert.sids[11] = 13;
        Expert.sids[12] = 14;
        Expert.sids[13] = 15;
        Expert.sids[14] = 99;
        Expert.sids[15] = 239;
        Expert.sids[16] = 240;
        Expert.sids[17] = 241;
        Expert.sids[18] = 242;
        Expert.sids[19] = 243;
        Expert.sids[20] = 244;
        Expert.sids[21] = 245;
        Expert.sids[22] = 246;
        Expert.sids[23] = 247;
        Expert.sids[24] = 248;
        Expert.sids[25] = 27;
        Expert.sids[26] = 28;
        Expert.sids[27] = 249;
        Expert.sids[28] = 250;
        Expert.sids[29] = 251;
        Expert.sids[30] = 252;
        Expert.sids[31] = 253;
        Expert.sids[32] = 254;
        Expert.sids[33] = 255;
        Expert.sids[34] = 256;
        Expert.sids[35] = 257;
        Expert.sids[36] = 258;
        Expert.sids[37] = 259;
        Expert.sids[38] = 260;
        Expert.sids[39] = 261;
        Expert.sids[40] = 262;
        Expert.sids[41] = 263;
        Expert.sids[42] = 264;
        Expert.sids[43] = 265;
        Expert.sids[44] = 266;
        Expert.sids[45] = 109;
        Expert.sids[46] = 110;
        Expert.sids[47] = 267;
        Expert.sids[48] = 268;
        Expert.sids[49] = 269;
        Expert.sids[50] = 270;
        Expert.sids[51] = 271;
        Expert.sids[52] = 272;
        Expert.sids[53] = 273;
        Expert.sids[54] = 274;
        Expert.sids[55] = 275;
        Expert.sids[56] = 276;
        Expert.sids[57] = 277;
        Expert.sids[58] = 278;
        Expert.sids[59] = 279;
        Expert.sids[60] = 280;
        Expert.sids[61] = 281;
        Expert.sids[62] = 282;
        Expert.sids[63] = 283;
        Expert.sids[64] = 284;
        Expert.sids[65] = 285;
        Expert.sids[66] = 286;
        Expert.sids[67] = 287;
        Expert.sids[68] = 288;
        Expert.sids[69] = 289;
        Expert.sids[70] = 290;
        Expert.sids[71] = 291;
        Expert.sids[72] = 292;
        Expert.sids[73] = 293;
        Expert.sids[74] = 294;
        Expert.sids[75] = 295;
        Expert.sids[76] = 296;
        Expert.sids[77] = 297;
        Expert.sids[78] = 298;
        Expert.sids[79] = 299;
        Expert.sids[80] = 300;
        Expert.sids[81] = 301;
        Expert.sids[82] = 302;
        Expert.sids[83] = 303;
        Expert.sids[84] = 304;
        Expert.sids[85] = 305;
        Expert.sids[86] = 306;
        Expert.sids[87] = 307;
        Expert.sids[88] = 308;
        Expert.sids[89] = 309;
        Expert.sids[90] = 310;
        Expert.sids[91] = 311;
        Expert.sids[92] = 312;
        Expert.sids[93] = 313;
        Expert.sids[94] = 314;
        Expert.sids[95] = 315;
        Expert.sids[96] = 316;
        Expert.sids[97] = 317;
        Expert.sids[98] = 318;
        // The values 158, 155, 163 and later 150, 164, 169 break the ascending order; they recur
        // in the same order in ExpertSubset.
        Expert.sids[99] = 158;
        Expert.sids[100] = 155;
        Expert.sids[101] = 163;
        Expert.sids[102] = 319;
        Expert.sids[103] = 320;
        Expert.sids[104] = 321;
        Expert.sids[105] = 322;
        Expert.sids[106] = 323;
        Expert.sids[107] = 324;
        Expert.sids[108] = 325;
        Expert.sids[109] = 326;
        Expert.sids[110] = 150;
        Expert.sids[111] = 164;
        Expert.sids[112] = 169;
        Expert.sids[113] = 327;
        Expert.sids[114] = 328;
        Expert.sids[115] = 329;
        Expert.sids[116] = 330;
        Expert.sids[117] = 331;
        Expert.sids[118] = 332;
        Expert.sids[119] = 333;
        Expert.sids[120] = 334;
        Expert.sids[121] = 335;
        Expert.sids[122] = 336;
        Expert.sids[123] = 337;
        Expert.sids[124] = 338;
        Expert.sids[125] = 339;
        Expert.sids[126] = 340;
        Expert.sids[127] = 341;
        Expert.sids[128] = 342;
        Expert.sids[129] = 343;
        Expert.sids[130] = 344;
        Expert.sids[131] = 345;
        Expert.sids[132] = 346;
        Expert.sids[133] = 347;
        Expert.sids[134] = 348;
        Expert.sids[135] = 349;
        Expert.sids[136] = 350;
        Expert.sids[137] = 351;
        Expert.sids[138] = 352;
        Expert.sids[139] = 353;
        Expert.sids[140] = 354;
        Expert.sids[141] = 355;
        Expert.sids[142] = 356;
        Expert.sids[143] = 357;
        Expert.sids[144] = 358;
        Expert.sids[145] = 359;
        Expert.sids[146] = 360;
        Expert.sids[147] = 361;
        Expert.sids[148] = 362;
        Expert.sids[149] = 363;
        Expert.sids[150] = 364;
        Expert.sids[151] = 365;
        Expert.sids[152] = 366;
        Expert.sids[153] = 367;
        Expert.sids[154] = 368;
        Expert.sids[155] = 369;
        Expert.sids[156] = 370;
        Expert.sids[157] = 371;
        Expert.sids[158] = 372;
        Expert.sids[159] = 373;
        Expert.sids[160] = 374;
        Expert.sids[161] = 375;
        Expert.sids[162] = 376;
        Expert.sids[163] = 377;
        // The last entry, 378, is the largest value in any of the three tables, well within the
        // ushort range.
        Expert.sids[164] = 378;
    }

    /// <summary>
    /// Builds the 228-entry table for charset id 0, where every index i holds the value i + 1. For
    /// example, index 0 holds 1 and index 227 holds 228, so a lookup in this table is equivalent to
    /// adding one to the position.
    /// </summary>
    private static void InitIsoAdobe()
    {
        IsoAdobe = new CffPredefinedCharsets();
        // Sized for indices 0 to 227; if entries are added, this length and the final assignment
        // must change together.
        IsoAdobe.sids = new ushort[228];
        IsoAdobe.sids[0] = 1;
        IsoAdobe.sids[1] = 2;
        IsoAdobe.sids[2] = 3;
        IsoAdobe.sids[3] = 4;
        IsoAdobe.sids[4] = 5;
        IsoAdobe.sids[5] = 6;
        IsoAdobe.sids[6] = 7;
        IsoAdobe.sids[7] = 8;
        IsoAdobe.sids[8] = 9;
        IsoAdobe.sids[9] = 10;
        IsoAdobe.sids[10] = 11;
        IsoAdobe.sids[11] = 12;
        IsoAdobe.sids[12] = 13;
        IsoAdobe.sids[13] = 14;
        IsoAdobe.sids[14] = 15;
        IsoAdobe.sids[15] = 16;
        IsoAdobe.sids[16] = 17;
        IsoAdobe.sids[17] = 18;
        IsoAdobe.sids[18] = 19;
        IsoAdobe.sids[19] = 20;
        IsoAdobe.sids[20] = 21;
        IsoAdobe.sids[21] = 22;
        IsoAdobe.sids[22] = 23;
        IsoAdobe.sids[23] = 24;
        IsoAdobe.sids[24] = 25;
        IsoAdobe.sids[25] = 26;
        IsoAdobe.sids[26] = 27;
        IsoAdobe.sids[27] = 28;
        IsoAdobe.sids[28] = 29;
        IsoAdobe.sids[29] = 30;
        IsoAdobe.sids[30] = 31;
        IsoAdobe.sids[31] = 32;
        IsoAdobe.sids[32] = 33;
        IsoAdobe.sids[33] = 34;
        IsoAdobe.sids[34] = 35;
        IsoAdobe.sids[35] = 36;
        IsoAdobe.sids[36] = 37;
        IsoAdobe.sids[37] = 38;
        IsoAdobe.sids[38] = 39;
        IsoAdobe.sids[39] = 40;
        IsoAdobe.sids[40] = 41;
        IsoAdobe.sids[41] = 42;
        IsoAdobe.sids[42] = 43;
        IsoAdobe.sids[43] = 44;
        IsoAdobe.sids[44] = 45;
        IsoAdobe.sids[45] = 46;
        IsoAdobe.sids[46] = 47;
        IsoAdobe.sids[47] = 48;
        IsoAdobe.sids[48] = 49;
        IsoAdobe.sids[49] = 50;
        IsoAdobe.sids[50] = 51;
        IsoAdobe.sids[51] = 52;
        IsoAdobe.sids[52] = 53;
        IsoAdobe.sids[53] = 54;
        IsoAdobe.sids[54] = 55;
        IsoAdobe.sids[55] = 56;
        IsoAdobe.sids[56] = 57;
        IsoAdobe.sids[57] = 58;
        IsoAdobe.sids[58] = 59;
        IsoAdobe.sids[59] = 60;
        IsoAdobe.sids[60] = 61;
        IsoAdobe.sids[61] = 62;
        IsoAdobe.sids[62] = 63;
        IsoAdobe.sids[63] = 64;
        IsoAdobe.sids[64] = 65;
        IsoAdobe.sids[65] = 66;
        IsoAdobe.sids[66] = 67;
        IsoAdobe.sids[67] = 68;
        IsoAdobe.sids[68] = 69;
        IsoAdobe.sids[69] = 70;
        IsoAdobe.sids[70] = 71;
        IsoAdobe.sids[71] = 72;
        IsoAdobe.sids[72] = 73;
        IsoAdobe.sids[73] = 74;
        IsoAdobe.sids[74] = 75;
        IsoAdobe.sids[75] = 76;
        IsoAdobe.sids[76] = 77;
        IsoAdobe.sids[77] = 78;
        IsoAdobe.sids[78] = 79;
        IsoAdobe.sids[79] = 80;
        IsoAdobe.sids[80] = 81;
        IsoAdobe.sids[81] = 82;
        IsoAdobe.sids[82] = 83;
        IsoAdobe.sids[83] = 84;
        IsoAdobe.sids[84] = 85;
        IsoAdobe.sids[85] = 86;
        IsoAdobe.sids[86] = 87;
        IsoAdobe.sids[87] = 88;
        IsoAdobe.sids[88] = 89;
        IsoAdobe.sids[89] = 90;
        IsoAdobe.sids[90] = 91;
        IsoAdobe.sids[91] = 92;
        IsoAdobe.sids[92] = 93;
        IsoAdobe.sids[93] = 94;
        IsoAdobe.sids[94] = 95;
        IsoAdobe.sids[95] = 96;
        IsoAdobe.sids[96] = 97;
        IsoAdobe.sids[97] = 98;
        IsoAdobe.sids[98] = 99;
        IsoAdobe.sids[99] = 100;
        IsoAdobe.sids[100] = 101;
        IsoAdobe.sids[101] = 102;
        IsoAdobe.sids[102] = 103;
        IsoAdobe.sids[103] = 104;
        IsoAdobe.sids[104] = 105;
        IsoAdobe.sids[105] = 106;
        IsoAdobe.sids[106] = 107;
        IsoAdobe.sids[107] = 108;
        IsoAdobe.sids[108] = 109;
        IsoAdobe.sids[109] = 110;
        IsoAdobe.sids[110] = 111;
        IsoAdobe.sids[111] = 112;
        IsoAdobe.sids[112] = 113;
        IsoAdobe.sids[113] = 114;
        IsoAdobe.sids[114] = 115;
        IsoAdobe.sids[115] = 116;
        IsoAdobe.sids[116] = 117;
        IsoAdobe.sids[117] = 118;
        IsoAdobe.sids[118] = 119;
        IsoAdobe.sids[119] = 120;
        IsoAdobe.sids[120] = 121;
        IsoAdobe.sids[121] = 122;
        IsoAdobe.sids[122] = 123;
        IsoAdobe.sids[123] = 124;
        IsoAdobe.sids[124] = 125;
        IsoAdobe.sids[125] = 126;
        IsoAdobe.sids[126] = 127;
        IsoAdobe.sids[127] = 128;
        IsoAdobe.sids[128] = 129;
        IsoAdobe.sids[129] = 130;
        IsoAdobe.sids[130] = 131;
        IsoAdobe.sids[131] = 132;
        IsoAdobe.sids[132] = 133;
        IsoAdobe.sids[133] = 134;
        IsoAdobe.sids[134] = 135;
        IsoAdobe.sids[135] = 136;
        IsoAdobe.sids[136] = 137;
        IsoAdobe.sids[137] = 138;
        IsoAdobe.sids[138] = 139;
        IsoAdobe.sids[139] = 140;
        IsoAdobe.sids[140] = 141;
        IsoAdobe.sids[141] = 142;
        IsoAdobe.sids[142] = 143;
        IsoAdobe.sids[143] = 144;
        IsoAdobe.sids[144] = 145;
        IsoAdobe.sids[145] = 146;
        IsoAdobe.sids[146] = 147;
        IsoAdobe.sids[147] = 148;
        IsoAdobe.sids[148] = 149;
        IsoAdobe.sids[149] = 150;
        IsoAdobe.sids[150] = 151;
        IsoAdobe.sids[151] = 152;
        IsoAdobe.sids[152] = 153;
        IsoAdobe.sids[153] = 154;
        IsoAdobe.sids[154] = 155;
        IsoAdobe.sids[155] = 156;
        IsoAdobe.sids[156] = 157;
        IsoAdobe.sids[157] = 158;
        IsoAdobe.sids[158] = 159;
        IsoAdobe.sids[159] = 160;
        IsoAdobe.sids[160] = 161;
        IsoAdobe.sids[161] = 162;
        IsoAdobe.sids[162] = 163;
        IsoAdobe.sids[163] = 164;
        IsoAdobe.sids[164] = 165;
        IsoAdobe.sids[165] = 166;
        IsoAdobe.sids[166] = 167;
        IsoAdobe.sids[167] = 168;
        IsoAdobe.sids[168] = 169;
        IsoAdobe.sids[169] = 170;
        IsoAdobe.sids[170] = 171;
        IsoAdobe.sids[171] = 172;
        IsoAdobe.sids[172] = 173;
        IsoAdobe.sids[173] = 174;
        IsoAdobe.sids[174] = 175;
        IsoAdobe.sids[175] = 176;
        IsoAdobe.sids[176] = 177;
        IsoAdobe.sids[177] = 178;
        IsoAdobe.sids[178] = 179;
        IsoAdobe.sids[179] = 180;
        IsoAdobe.sids[180] = 181;
        IsoAdobe.sids[181] = 182;
        IsoAdobe.sids[182] = 183;
        IsoAdobe.sids[183] = 184;
        IsoAdobe.sids[184] = 185;
        IsoAdobe.sids[185] = 186;
        IsoAdobe.sids[186] = 187;
        IsoAdobe.sids[187] = 188;
        IsoAdobe.sids[188] = 189;
        IsoAdobe.sids[189] = 190;
        IsoAdobe.sids[190] = 191;
        IsoAdobe.sids[191] = 192;
        IsoAdobe.sids[192] = 193;
        IsoAdobe.sids[193] = 194;
        IsoAdobe.sids[194] = 195;
        IsoAdobe.sids[195] = 196;
        IsoAdobe.sids[196] = 197;
        IsoAdobe.sids[197] = 198;
        IsoAdobe.sids[198] = 199;
        IsoAdobe.sids[199] = 200;
        IsoAdobe.sids[200] = 201;
        IsoAdobe.sids[201] = 202;
        IsoAdobe.sids[202] = 203;
        IsoAdobe.sids[203] = 204;
        IsoAdobe.sids[204] = 205;
        IsoAdobe.sids[205] = 206;
        IsoAdobe.sids[206] = 207;
        IsoAdobe.sids[207] = 208;
        IsoAdobe.sids[208] = 209;
        IsoAdobe.sids[209] = 210;
        IsoAdobe.sids[210] = 211;
        IsoAdobe.sids[211] = 212;
        IsoAdobe.sids[212] = 213;
        IsoAdobe.sids[213] = 214;
        IsoAdobe.sids[214] = 215;
        IsoAdobe.sids[215] = 216;
        IsoAdobe.sids[216] = 217;
        IsoAdobe.sids[217] = 218;
        IsoAdobe.sids[218] = 219;
        IsoAdobe.sids[219] = 220;
        IsoAdobe.sids[220] = 221;
        IsoAdobe.sids[221] = 222;
        IsoAdobe.sids[222] = 223;
        IsoAdobe.sids[223] = 224;
        IsoAdobe.sids[224] = 225;
        IsoAdobe.sids[225] = 226;
        IsoAdobe.sids[226] = 227;
        IsoAdobe.sids[227] = 228;
    }

    /// <summary>
    /// Runs once, before the first access to any static member of the class, so every static field
    /// is set before GetCharset can read it. If one of the Init calls threw, the type would fail to
    /// initialise and each later use of the class would throw TypeInitializationException.
    /// </summary>
    static CffPredefinedCharsets()
    {
        // The three calls are independent of each other, so their order does not matter; each
        // assigns a different field.
        InitIsoAdobe();
        InitExpert();
        InitExpertSubset();
    }

    /// <summary>
    /// Returns a copy of this instance's table instead of the array itself, so GetCharset never
    /// exposes the shared storage.
    /// </summary>
    private ushort[] GetSids()
    {
        // Enumerable.ToArray allocates a new array with the same elements, so writes by a caller
        // land in the copy and the static table stays unchanged for later lookups.
        return Enumerable.ToArray(this.sids);
    }

    #endregion
}
