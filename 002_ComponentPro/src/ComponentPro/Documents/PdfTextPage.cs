namespace ComponentPro.Documents
{
	/// <summary>
	/// The text of one page (TextPage) as the search code reads it: its lines joined by a
	/// separator.
	/// </summary>
	internal class PdfTextPage : TextPage
	{
		public PdfTextPage(TextDocument parent, PdfViewPage page) : base(parent, page)
		{
		}

		public string GetTextForCurrentPage(string lineSeparator)
		{
			return GetText(lineSeparator);
		}
	}
}
