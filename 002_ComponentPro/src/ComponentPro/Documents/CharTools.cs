namespace ComponentPro.Documents
{
	/// <summary>
	/// Character tests of the search: what makes up a word, and what separates words.
	/// </summary>
	internal static class CharTools
	{
		internal static bool IsLetterOrDigit(char c)
		{
			return char.IsLetterOrDigit(c) && !WordSeparators.Contains(c);
		}

		/// <summary>A regular expression group that matches one word separator or a line break.</summary>
		internal static string NewLineRegEx()
		{
			string separators = WordSeparators.ToCharacterClass();
			return "(?:\\r\\n|\\s" + (separators.Length > 0 ? "|" + separators : "") + ")";
		}
	}
}
