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

		/// <summary>Raised before the position moves.</summary>
		public event System.EventHandler PositionChanging;

		/// <summary>Raised after the position has moved.</summary>
		public event System.EventHandler PositionChanged;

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

		/// <summary>The page the position is on.</summary>
		public PdfViewPage Page
		{
			get { return textPage == null ? null : textPage.Page; }
		}

		/// <summary>
		/// Where a caret at the position stands on its page (view units): the left edge of the
		/// character at the position, or the right edge of the line's last one at the line's end.
		/// </summary>
		public ComponentPro.Drawing.Point Location
		{
			get
			{
				if (textPage == null)
				{
					return new ComponentPro.Drawing.Point(0, 0);
				}
				TextCharacter at = textPage.GetCharacter(index);
				if (at != null && at.Glyph != null)
				{
					return new ComponentPro.Drawing.Point(at.BoundingRect.Left, at.BoundingRect.Top);
				}
				TextCharacter before = index > 0 ? textPage.GetCharacter(index - 1) : null;
				if (before != null && before.Glyph != null)
				{
					return new ComponentPro.Drawing.Point(before.BoundingRect.Right, before.BoundingRect.Top);
				}
				c_la line = c_c2306209();
				return line == null ? new ComponentPro.Drawing.Point(0, 0) : new ComponentPro.Drawing.Point(line.BoundingRect.Left, line.BoundingRect.Top);
			}
		}

		/// <summary>The character at the position (the one before it at a line's end); null on an empty page.</summary>
		internal TextPositionGlyph GetCurrentGlyph()
		{
			if (textPage == null)
			{
				return null;
			}
			TextCharacter at = textPage.GetCharacter(index);
			if (at == null || at.Glyph == null)
			{
				at = index > 0 ? textPage.GetCharacter(index - 1) : null;
			}
			return at == null || at.Glyph == null ? null : new TextPositionGlyph(at.Glyph);
		}

		public void MoveToStartOfDocument()
		{
			MoveTo(document.PagesCount == 0 ? null : document.FirstPage, 0);
		}

		public void MoveToEndOfDocument()
		{
			TextPage last = document.PagesCount == 0 ? null : document.LastPage;
			MoveTo(last, last == null ? 0 : last.LastIndex);
		}

		public void MoveToPosition(TextPosition position)
		{
			document = position.document;
			MoveTo(position.textPage, position.index);
		}

		public void MoveToLineStart()
		{
			c_la line = textPage == null ? null : c_c2306209();
			if (line != null)
			{
				MoveTo(textPage, line.FirstIndex);
			}
		}

		public void MoveToLineEnd()
		{
			c_la line = textPage == null ? null : c_c2306209();
			if (line != null)
			{
				MoveTo(textPage, line.LastIndex);
			}
		}

		/// <summary>To the start of the next word, on this page or the next.</summary>
		public bool MoveToNextWord()
		{
			for (TextPage page = textPage; page != null; page = document.GetNextPage(page))
			{
				foreach (c_la line in page.Lines)
				{
					foreach (c_le word in line.Words)
					{
						if (page != textPage || word.FirstIndex > index)
						{
							MoveTo(page, word.FirstIndex);
							return true;
						}
					}
				}
			}
			MoveToEndOfDocument();
			return false;
		}

		/// <summary>To the start of this word, or of the previous one when already at a word's start.</summary>
		public bool MoveToPreviousWord()
		{
			for (TextPage page = textPage; page != null; page = document.GetPreviousPage(page))
			{
				c_le found = null;
				foreach (c_la line in page.Lines)
				{
					foreach (c_le word in line.Words)
					{
						if (page != textPage || word.FirstIndex < index)
						{
							found = word;
						}
					}
				}
				if (found != null)
				{
					MoveTo(page, found.FirstIndex);
					return true;
				}
			}
			MoveToStartOfDocument();
			return false;
		}

		/// <summary>To the start of the word the position is in.</summary>
		public void MoveToCurrentWordStart()
		{
			c_le word = textPage == null ? null : textPage.GetLetter(index);
			if (word != null)
			{
				MoveTo(textPage, word.FirstIndex);
			}
		}

		/// <summary>To the end of the word the position is in (before the space that follows it).</summary>
		public void MoveToCurrentWordEnd()
		{
			c_le word = textPage == null ? null : textPage.GetLetter(index);
			if (word != null)
			{
				MoveTo(textPage, word.FirstIndex + word.Length - (word.EndsWithSpace ? 1 : 0));
			}
		}

		public bool MoveLineUp()
		{
			return MoveLine(-1);
		}

		public bool MoveLineDown()
		{
			return MoveLine(1);
		}

		/// <summary>
		/// Moves to the character of the line at the view point (view units of the page) nearest to
		/// it; false when no line of the page lies near the point.
		/// </summary>
		internal bool SetPositionFromViewPoint(TextPage page, ComponentPro.Drawing.Point point)
		{
			c_la line = page.FindLineAt(point);
			if (line == null || line.IsEmpty)
			{
				return false;
			}
			document = page.Parent;
			MoveTo(page, NearestIndex(line, point.X));
			return true;
		}

		/// <summary>To the line above (-1) or below (1), keeping the caret's horizontal place.</summary>
		private bool MoveLine(int step)
		{
			if (textPage == null)
			{
				return false;
			}
			double x = Location.X;
			TextPage page = textPage;
			int line = page.IndexOfLine(c_c2306209()) + step;
			while (line < 0 || line >= page.LinesCount)
			{
				page = step < 0 ? document.GetPreviousPage(page) : document.GetNextPage(page);
				if (page == null)
				{
					return false;
				}
				line = step < 0 ? page.LinesCount - 1 : 0;
			}
			MoveTo(page, NearestIndex(page.GetLine(line), x));
			return true;
		}

		private static int NearestIndex(c_la line, double x)
		{
			int best = line.FirstIndex;
			foreach (c_le word in line.Words)
			{
				for (int i = 0; i < word.Length; i++)
				{
					Drawing.Rect box = word.Characters[i].BoundingRect;
					if (x >= box.Left + box.Width / 2)
					{
						best = word.FirstIndex + i + 1;
					}
				}
			}
			return System.Math.Min(best, line.LastIndex);
		}

		private void MoveTo(TextPage page, int newIndex)
		{
			if (page == textPage && newIndex == index)
			{
				return;
			}
			if (PositionChanging != null)
			{
				PositionChanging(this, System.EventArgs.Empty);
			}
			textPage = page;
			index = newIndex;
			if (PositionChanged != null)
			{
				PositionChanged(this, System.EventArgs.Empty);
			}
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
				MoveTo(textPage, index + 1);
				return true;
			}
			TextPage next = document.GetNextPage(textPage);
			if (next == null)
			{
				return false;
			}
			MoveTo(next, 0);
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
				MoveTo(textPage, index - 1);
				return true;
			}
			TextPage previous = document.GetPreviousPage(textPage);
			if (previous == null)
			{
				return false;
			}
			MoveTo(previous, previous.LastIndex);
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
