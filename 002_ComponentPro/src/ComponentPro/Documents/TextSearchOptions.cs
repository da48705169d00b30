namespace ComponentPro.Documents
{
	/// <summary>
	/// How a search matches: case, whole words, regular expression. Where page text is built for a
	/// search, the options stand for the line separator put between lines.
	/// </summary>
	public class TextSearchOptions
	{
		private const string Separator = "\r\n";

		public bool CaseSensitive { get; set; }

		public bool WholeWordsOnly { get; set; }

		public bool UseRegularExpression { get; set; }

		/// <summary>Case-insensitive, parts of words too, plain text; a new instance on each use.</summary>
		public static TextSearchOptions Default
		{
			get { return new TextSearchOptions(); }
		}

		public static implicit operator string(TextSearchOptions options)
		{
			return Separator;
		}
	}
}
