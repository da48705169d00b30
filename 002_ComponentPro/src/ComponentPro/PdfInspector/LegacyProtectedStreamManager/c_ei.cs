namespace ComponentPro.PdfInspector.LegacyProtectedStreamManager
{
	/// <summary>
	/// The PostScript operators a Type 1 font program is written with.
	/// </summary>
	internal static class c_ei
	{
		/// <summary>
		/// Lookup is ordinal and case-sensitive, so "RD" and "rd" differ. Both spellings of each
		/// charstring helper (RD and -|, ND and |-, NP and |) are listed.
		/// </summary>
		private static readonly System.Collections.Generic.HashSet<string> keywords = new System.Collections.Generic.HashSet<string>
		{
			"def", "dict", "begin", "end", "array", "put", "get", "readonly", "noaccess", "executeonly",
			"currentfile", "eexec", "closefile", "dup", "index", "exch", "pop", "for", "known", "if",
			"ifelse", "definefont", "cleartomark", "mark", "string", "readstring", "RD", "-|", "ND",
			"|-", "NP", "|", "userdict", "systemdict", "internaldict", "FontDirectory", "StandardEncoding"
		};

		public static bool c_fdbae5db(string text)
		{
			return keywords.Contains(text);
		}
	}
}
