namespace ComponentPro.Documents
{
	/// <summary>
	/// The text of a document as search and selection see it: the TextDocument under the name the
	/// search code uses, its pages as PdfTextPages.
	/// </summary>
	internal class ContentCollection : TextDocument
	{
		public ContentCollection(PdfViewDocument document) : base(document)
		{
		}

		internal static string GetSelectedText(TextPosition start, TextPosition end, string lineSeparator)
		{
			return GetTextBetween(start, end, lineSeparator);
		}

		internal PdfTextPage GetPageTextMiningPage(int index)
		{
			return (PdfTextPage)GetPage(index);
		}

		internal PdfTextPage GetTextPage(PdfViewPage page)
		{
			return (PdfTextPage)GetPage(page);
		}

		internal int GetPageNo(TextPage page)
		{
			return IndexOf(page);
		}
	}
}
