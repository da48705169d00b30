using System;

namespace ComponentPro.Drawing
{
	/// <summary>
	/// An axis-aligned rectangle: position (X, Y) and size (Width, Height).
	/// </summary>
	public struct Rect
	{
		private double x;
		private double y;
		private double width;
		private double height;

		public Rect(double x, double y, double width, double height)
		{
			this.x = x;
			this.y = y;
			// Negative sizes are clamped to zero only here; the Width and Height setters store
			// values as given.
			this.width = Math.Max(0, width);
			this.height = Math.Max(0, height);
		}

		/// <summary>
		/// The two corners may come in any order: (5, 8) and (1, 2) give X 1, Y 2, Width 4, Height
		/// 6.
		/// </summary>
		public Rect(Point point1, Point point2)
			: this(Math.Min(point1.X, point2.X), Math.Min(point1.Y, point2.Y), Math.Abs(point2.X - point1.X), Math.Abs(point2.Y - point1.Y))
		{
		}

		public Rect(Point location, Size size) : this(location.X, location.Y, size.Width, size.Height)
		{
		}

		public static Rect Empty
		{
			get { return new Rect(); }
		}

		public bool IsEmpty
		{
			// A zero width or height makes the rect empty, although Contains can still be true on
			// its edge.
			get { return width <= 0 || height <= 0; }
		}

		public double X { get { return x; } set { x = value; } }

		public double Y { get { return y; } set { y = value; } }

		public double Width { get { return width; } set { width = value; } }

		public double Height { get { return height; } set { height = value; } }

		public double Left { get { return x; } }

		public double Top { get { return y; } }

		public double Right { get { return x + width; } }

		public double Bottom { get { return y + height; } }

		public Point Location { get { return new Point(x, y); } }

		public Size Size { get { return new Size(width, height); } }

		public bool Contains(Point point)
		{
			// All four edges are inclusive.
			return point.X >= x && point.X <= x + width && point.Y >= y && point.Y <= y + height;
		}

		public bool IntersectsWith(Rect other)
		{
			// Rects that only touch along an edge count as intersecting, because every comparison
			// is inclusive.
			return other.Left <= Right && other.Right >= Left && other.Top <= Bottom && other.Bottom >= Top;
		}

		/// <summary>Scales position and size (the viewer's zoom).</summary>
		public void Scale(double scaleX, double scaleY)
		{
			x *= scaleX;
			y *= scaleY;
			width *= scaleX;
			height *= scaleY;
		}

		public static explicit operator System.Drawing.Rectangle(Rect rect)
		{
			// Each cast truncates toward zero, so 2.7 becomes 2 and -1.5 becomes -1.
			return new System.Drawing.Rectangle((int)rect.x, (int)rect.y, (int)rect.width, (int)rect.height);
		}

		public static explicit operator System.Drawing.RectangleF(Rect rect)
		{
			return new System.Drawing.RectangleF((float)rect.x, (float)rect.y, (float)rect.width, (float)rect.height);
		}

		public void Union(Rect other)
		{
			// An empty rect still counts by its position: (0, 0, 2, 2) joined with a zero-size
			// rect at (5, 5) gives (0, 0, 5, 5).
			double left = Math.Min(Left, other.Left);
			double top = Math.Min(Top, other.Top);
			double right = Math.Max(Right, other.Right);
			double bottom = Math.Max(Bottom, other.Bottom);
			x = left;
			y = top;
			width = right - left;
			height = bottom - top;
		}
	}
}
