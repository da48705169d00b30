namespace ComponentPro.Documents
{
	/// <summary>
	/// A place in a document's text: a page and an index into that page's text (lines follow each
	/// other, a line break counting as one position unless the line ends with a space).
	/// </summary>
	public class TextPosition
	{
		private TextDocument document;

		private TextPage textPage;

		private int index;

		internal TextPosition(TextDocument document)
		{
			this.document = document;
			MoveToStartOfDocument();
		}

		internal TextPosition(TextPage textPage, int index)
		{
			this.document = textPage.Parent;
			this.textPage = textPage;
			this.index = index;
		}

		internal TextPosition(TextPosition other)
		{
			MoveToPosition(other);
		}

		internal TextPage TextPage
		{
			get { return textPage; }
		}

		public int Index
		{
			get { return index; }
		}

		public int PageNo
		{
			get { return textPage == null ? 0 : textPage.Page.PageNo; }
		}

		public void MoveToStartOfDocument()
		{
			textPage = document.PagesCount == 0 ? null : document.FirstPage;
			index = 0;
		}

		public void MoveToEndOfDocument()
		{
			textPage = document.PagesCount == 0 ? null : document.LastPage;
			index = textPage == null ? 0 : textPage.LastIndex;
		}

		public void MoveToPosition(TextPosition position)
		{
			document = position.document;
			textPage = position.textPage;
			index = position.index;
		}

		/// <summary>One position on; from the end of a page to the start of the next.</summary>
		public bool MoveToNextPosition()
		{
			if (textPage == null)
			{
				return false;
			}
			if (index < textPage.LastIndex)
			{
				index++;
				return true;
			}
			TextPage next = document.GetNextPage(textPage);
			if (next == null)
			{
				return false;
			}
			textPage = next;
			index = 0;
			return true;
		}

		/// <summary>One position back; from the start of a page to the end of the previous.</summary>
		public bool MoveToPreviousPosition()
		{
			if (textPage == null)
			{
				return false;
			}
			if (index > 0)
			{
				index--;
				return true;
			}
			TextPage previous = document.GetPreviousPage(textPage);
			if (previous == null)
			{
				return false;
			}
			textPage = previous;
			index = previous.LastIndex;
			return true;
		}

		/// <summary>The line that holds the position.</summary>
		internal c_la c_c2306209()
		{
			return textPage.FindLineByIndex(index);
		}

		/// <summary>Moves to the start of the next line, on this page or the next; false at the end.</summary>
		internal bool c_9e481b5f()
		{
			int line = textPage.IndexOfLine(c_c2306209());
			if (line + 1 < textPage.LinesCount)
			{
				index = textPage.GetLine(line + 1).FirstIndex;
				return true;
			}
			TextPage next = document.GetNextPage(textPage);
			if (next == null)
			{
				return false;
			}
			textPage = next;
			index = next.GetLine(0).FirstIndex;
			return true;
		}

		private static int Compare(TextPosition left, TextPosition right)
		{
			int pages = left.PageNo.CompareTo(right.PageNo);
			return pages != 0 ? pages : left.index.CompareTo(right.index);
		}

		public static bool operator <(TextPosition left, TextPosition right)
		{
			return Compare(left, right) < 0;
		}

		public static bool operator >(TextPosition left, TextPosition right)
		{
			return Compare(left, right) > 0;
		}

		public static bool operator <=(TextPosition left, TextPosition right)
		{
			return Compare(left, right) <= 0;
		}

		public static bool operator >=(TextPosition left, TextPosition right)
		{
			return Compare(left, right) >= 0;
		}

		public override bool Equals(object obj)
		{
			TextPosition other = obj as TextPosition;
			return other != null && other.textPage == textPage && other.index == index;
		}

		public override int GetHashCode()
		{
			return PageNo * 100003 + index;
		}
	}
}
