/*
 * Holds one TextPage slot per page of a PdfViewDocument and fills each slot on first request
 * through c_ld, so pages are built lazily and then reused. GetText walks every slot and so builds
 * every page not yet built. The static helpers order two TextPosition values, find the c_la each
 * lies in, and cut text from those c_la objects by offsets taken relative to FirstIndex.
 */
using System;
using System.Text;
using ComponentPro.Drawing;

namespace ComponentPro.Documents
{
	internal class TextDocument
	{
		private readonly PdfViewDocument document;
		private readonly TextPage[] pages;
		private readonly c_ld pageFactory;
		internal static string GetTextBetween(TextPosition first, TextPosition second, string lineSeparator)
		{
			TextPosition left;
			TextPosition right;
			// Positions are put in order with the < operator, so callers may pass them either way
			// round.
			if (first < second)
			{
				left = first;
				right = second;
			}
			else
			{
				left = second;
				right = first;
			}
			c_la leftPageLine = left.c_c2306209();
			c_la rightPageLine = right.c_c2306209();
			if (leftPageLine == rightPageLine)
			{
				// Both ends lie in one c_la, e.g. FirstIndex 10, left.Index 12, right.Index 15 on
				// text "abcdefgh" gives Substring(2) = "cdefgh", then its first 3 characters,
				// "cde".
				return leftPageLine.ToString().Substring((left.Index - leftPageLine.FirstIndex)).Substring(0, (right.Index - left.Index));
			}
			StringBuilder stringBuilder = new StringBuilder();
			TextPosition textPosition = new TextPosition(left);
			stringBuilder.Append(leftPageLine.ToString().Substring((left.Index - leftPageLine.FirstIndex)));
			stringBuilder.Append(lineSeparator);
			c_la currentPageLine = null;
			c_la pageLine;
			// pageLine starts null, so nothing is appended on the first pass; each later pass
			// appends the c_la read on the pass before, and the loop ends once c_c2306209 gives
			// rightPageLine, whose head is appended afterwards. If c_9e481b5f returns false first,
			// the whole result is an empty string.
			while ((pageLine = currentPageLine) != rightPageLine)
			{
				if (pageLine != null)
				{
					stringBuilder.Append(pageLine.ToString());
					stringBuilder.Append(lineSeparator);
				}
				if (!textPosition.c_9e481b5f())
				{
					return string.Empty;
				}
				currentPageLine = textPosition.c_c2306209();
			}
			stringBuilder.Append(rightPageLine.ToString().Substring(0, (right.Index - rightPageLine.FirstIndex)));
			return stringBuilder.ToString();
		}
		internal static char GetCharBefore(TextPosition position)
		{
			if (position.Index == 0)
			{
				return ' ';
			}
			c_la pageLine = position.c_c2306209();
			if (position.Index == pageLine.FirstIndex)
			{
				return ' ';
			}
			string text = pageLine.ToString();
			// Index 0 or the start of a c_la yields a space; otherwise, e.g. FirstIndex 10 and
			// Index 13 read text[2].
			return text[position.Index - pageLine.FirstIndex - 1];
		}
		internal static char GetCharAfter(TextPosition position)
		{
			if (position.Index == position.TextPage.LastIndex)
			{
				return ' ';
			}
			c_la pageLine = position.c_c2306209();
			if (position.Index == pageLine.LastIndex)
			{
				return ' ';
			}
			string text = pageLine.ToString();
			return text[position.Index - pageLine.FirstIndex];
		}
		internal TextDocument(int pageCount)
		{
			// No document or factory is set here, so slots can only be filled with SetPage.
			this.pages = new TextPage[pageCount];
		}
		public TextDocument(PdfViewDocument document)
		{
			this.document = document;
			this.pages = new TextPage[this.document.Pages.Count];
			this.pageFactory = new c_ld(this);
		}
		internal TextPage FirstPage
		{
			get
			{
				return this.GetPage(0);
			}
		}
		internal TextPage LastPage
		{
			get
			{
				return this.GetPage(this.pages.Length - 1);
			}
		}
		internal int PagesCount
		{
			get
			{
				return this.pages.Length;
			}
		}
		internal TextPage GetPage(int index)
		{
			if (index < 0 || index >= this.pages.Length)
			{
				return null;
			}
			TextPage result = this.pages[index];
			if (result == null)
			{
				// A missing slot is built once through pageFactory and stored, so later calls
				// return the same TextPage.
				result = this.pageFactory.c_9ac2a2ff(this.document.Pages[index]);
				this.pages[index] = result;
			}
			return result;
		}
		internal void SetPage(int index, TextPage page)
		{
			this.pages[index] = page;
		}
		internal TextPage GetPage(PdfViewPage page)
		{
			// PageNo is 1-based: PageNo 3 maps to slot 2.
			return this.GetPage(page.PageNo - 1);
		}
		internal int IndexOf(TextPage page)
		{
			return Array.IndexOf(this.pages, page);
		}
		internal TextPage GetNextPage(TextPage page)
		{
			int index = Array.IndexOf(this.pages, page);
			return this.GetPage(index + 1);
		}
		internal TextPage GetPreviousPage(TextPage page)
		{
			int index = Array.IndexOf(this.pages, page);
			return this.GetPage(index - 1);
		}
		public string GetText(string lineSeparator, string pageHeader)
		{
			StringBuilder stringBuilder = new StringBuilder();
			// A header holding {0} gets the 1-based page number, e.g. "Page {0}" becomes "Page 1";
			// any other header is written unchanged.
			bool flag = pageHeader.Contains("{0}");
			for (int i = 0; i < this.pages.Length; i++)
			{
				if (flag)
				{
					stringBuilder.Append(string.Format(pageHeader, (i + 1)));
				}
				else
				{
					stringBuilder.Append(pageHeader);
				}
				stringBuilder.Append(lineSeparator);
				stringBuilder.Append(this.GetPage(i).GetText(lineSeparator));
			}
			return stringBuilder.ToString();
		}
	}
}
