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

		private TextPosition caretPosition;

		private TextSelection selection;

		/// <summary>Raised when an annotation of a page is clicked.</summary>
		public event System.EventHandler<Annotations.AnnotationEventArgs> AnnotationClicked;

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

		/// <summary>Where the caret stands in the text.</summary>
		public TextPosition CaretPosition
		{
			get
			{
				if (caretPosition == null)
				{
					caretPosition = new TextPosition(TextDocument);
				}
				return caretPosition;
			}
		}

		/// <summary>The selected text.</summary>
		internal TextSelection Selection
		{
			get
			{
				if (selection == null)
				{
					selection = new TextSelection(TextDocument);
				}
				return selection;
			}
		}

		/// <summary>A page reports a click on one of its annotations: AnnotationClicked is raised.</summary>
		internal void OnAnnotationMouseLeftButtonUp(object sender, Annotations.AnnotationEventArgs e)
		{
			if (AnnotationClicked != null)
			{
				AnnotationClicked(sender, e);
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
