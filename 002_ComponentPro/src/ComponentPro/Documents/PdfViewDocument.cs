using ComponentPro.Documents.Collections;
using ComponentPro.Documents.FormatProviders;

namespace ComponentPro.Documents
{
	/// <summary>
	/// A document read by a PdfFormatProvider: its pages, its text (for search and selection) and
	/// the search over that text.
	/// </summary>
	public class PdfViewDocument
	{
		private readonly PdfFormatProvider formatProvider;

		private PagesCollection pages;

		private ContentCollection textDocument;

		private TextSearch textSearch;

		internal PdfViewDocument(PdfFormatProvider formatProvider)
		{
			this.formatProvider = formatProvider;
		}

		public PagesCollection Pages
		{
			get { return pages; }
			internal set { pages = value; }
		}

		public PdfFormatProvider FormatProvider
		{
			get { return formatProvider; }
		}

		/// <summary>The text of the pages, built page by page on first use.</summary>
		internal ContentCollection TextDocument
		{
			get
			{
				if (textDocument == null)
				{
					textDocument = new ContentCollection(this);
				}
				return textDocument;
			}
		}

		internal TextSearch TextSearch
		{
			get
			{
				if (textSearch == null)
				{
					textSearch = new TextSearch(TextDocument);
				}
				return textSearch;
			}
		}
	}
}
