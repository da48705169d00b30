using ComponentPro.Documents;
using ComponentPro.Drawing;
using ComponentPro.Windows.Paint;

namespace ComponentPro.Windows.UI
{
	public partial class PdfViewPageElement
	{
		/// <summary>
		/// Fills the boxes of the page's selected characters with the viewer's SelectionColor
		/// (inside the frame's padding on thumbnails).
		/// </summary>
		protected virtual void DrawSelection(IGraphics graphics)
		{
			PdfViewDocument document = this.pdfViewerElement.Document;
			if (document == null || this.page == null || document.Selection.IsEmpty)
				return;
			TextPosition start = document.Selection.StartPosition;
			TextPosition end = document.Selection.EndPosition;
			// A selection made backwards is swapped, so first and last form a forward range.
			if (end < start)
			{
				TextPosition swap = start;
				start = end;
				end = swap;
			}
			// Nothing is drawn on a page outside the selection.
			if (start.PageNo > this.page.PageNo || end.PageNo < this.page.PageNo)
				return;
			TextPage textPage = document.TextDocument.GetTextPage(this.page);
			// first is start.Index on the start page and 0 on later pages. last is exclusive:
			// end.Index on the end page, otherwise one past LastIndex.
			int first = start.PageNo == this.page.PageNo ? start.Index : 0;
			int last = end.PageNo == this.page.PageNo ? end.Index : textPage.LastIndex + 1;
			float scale = this.pdfViewerElement.ScaleFactor;
			for (int i = first; i < last; i++)
			{
				TextCharacter character = textPage.GetCharacter(i);
				// A character with no glyph gets no box.
				if (character == null || character.Glyph == null)
					continue;
				Rect r = character.BoundingRect;
				// Boxes are in page units. They are scaled to the view before the thumbnail
				// padding is added.
				r.Scale(scale, scale);
				if (this.pdfViewerElement.isThumbnail)
				{
					r.X += PdfViewerSettings.ThumbnailListPagePadding.Left;
					r.Y += PdfViewerSettings.ThumbnailListPagePadding.Top;
				}
				graphics.FillRectangle((System.Drawing.RectangleF)r, this.pdfViewerElement.SelectionColor);
			}
		}
	}
}
