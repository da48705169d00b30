/*
 * Lays out each virtualized page element horizontally centered when it fits, at the horizontal
 * scroll offset when it is wider, and mirrored for right-to-left layout.
 */
using System.Windows.Forms;
using System.Drawing;

using ComponentPro.Documents;
using ComponentPro.Windows.Layouts;
using ComponentPro.Drawing;
using ComponentPro.Windows.Localization;

namespace ComponentPro.Windows.UI
{
	/// <summary>
	/// A stack container that arranges PDF view pages centered horizontally.
	/// </summary>
	internal class PdfViewPagesContainer : VirtualizedStackContainer<PdfViewPage>
	{
		protected override RectangleF ArrangeElementCore(ProElement element, SizeF arrangeBounds, RectangleF elementBounds)
		{
			RectangleF clientRect = GetClientRectangle(arrangeBounds);
			// This X survives only for pages wider than the bounds, because the location is kept
			// in that case.
			elementBounds.X = this.ScrollOffset.Width;
			// Narrower pages are centered, e.g. an arrange width of 800 and a page width of 600
			// give X = 100.
			PointF pt = elementBounds.Width > arrangeBounds.Width ? elementBounds.Location : new PointF((arrangeBounds.Width - elementBounds.Width) / 2, elementBounds.Y);

			elementBounds = new RectangleF(pt, new SizeF(elementBounds.Width, elementBounds.Height));
			
			if (this.RightToLeft)
			{
				elementBounds = LayoutUtils.RTLTranslateNonRelative(elementBounds, clientRect);
			}
			
			element.Arrange(elementBounds);
			
			return elementBounds;
		}
	}
}
