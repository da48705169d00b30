namespace ComponentPro.Documents.Navigation
{
	/// <summary>
	/// A place in the document: a page and, by the destination's type, the left/top (or bottom and
	/// right) coordinates and zoom to show it with. Missing values are null.
	/// </summary>
	public class Destination
	{
		private PdfViewPage page;

		private c_ku type;

		private double? left, right, top, bottom, zoom;

		public PdfViewPage Page
		{
			get { return page; }
			internal set { page = value; }
		}

		internal c_ku Type
		{
			get { return type; }
			set { type = value; }
		}

		public double? Left { get { return left; } internal set { left = value; } }

		public double? Right { get { return right; } internal set { right = value; } }

		public double? Top { get { return top; } internal set { top = value; } }

		public double? Bottom { get { return bottom; } internal set { bottom = value; } }

		public double? Zoom { get { return zoom; } internal set { zoom = value; } }

		/// <summary>The left of the destination in view units of the page (0 when not given).</summary>
		public double GetLeft()
		{
			return page == null ? 0 : ToView(left ?? 0, top ?? page.Size.Height).X;
		}

		/// <summary>The top of the destination in view units of the page (0 when not given).</summary>
		public double GetTop()
		{
			return page == null ? 0 : ToView(left ?? 0, top ?? page.Size.Height).Y;
		}

		private ComponentPro.Drawing.Point ToView(double x, double y)
		{
			return page.TransformMatrix.c_65aaba64(new ComponentPro.Drawing.Point(x - page.CropBox.X, y - page.CropBox.Y));
		}
	}
}
