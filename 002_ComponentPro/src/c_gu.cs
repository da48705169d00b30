/*
 * Maps a content stream operator token to its c_gt value by its position in a sorted table.
 */
using System;

internal static class c_gu
{
	/// <summary>
	/// Kept in culture-sensitive order, lowercase before the same uppercase, for BinarySearch; each
	/// index is cast straight to c_gt, so the c_gt members follow this order, and unknown tokens
	/// give c_gt.cn.
	/// </summary>
	private static string[] operatorNames = new string[] {
		"'",
		"\"",
		"b",
		"B",
		"b*",
		"B*",
		"BDC",
		"BI",
		"BT",
		"c",
		"cm",
		"cs",
		"CS",
		"d",
		"Do",
		"EI",
		"EMC",
		"ET",
		"f",
		"F",
		"f*",
		"g",
		"G",
		"gs",
		"h",
		"i",
		"ID",
		"j",
		"J",
		"k",
		"K",
		"l",
		"m",
		"M",
		"n",
		"q",
		"Q",
		"re",
		"rg",
		"RG",
		"ri",
		"s",
		"S",
		"sc",
		"SC",
		"scn",
		"SCN",
		"T*",
		"Tc",
		"Td",
		"TD",
		"Tf",
		"Tj",
		"TJ",
		"TL",
		"Tm",
		"Tr",
		"Ts",
		"Tw",
		"Tz",
		"v",
		"w",
		"W",
		"W*",
		"y"
	};

	public static c_gt c_e5a8ffce(string name) {
		int index = Array.BinarySearch(operatorNames, name);
		if (index < 0) {
			return c_gt.cn;
		}
		return (c_gt)index;
	}
}
