namespace ComponentPro.Drawing
{
	/// <summary>
	/// A 2D displacement, the difference of two points.
	/// </summary>
	public struct Vector
	{
		internal double a;
		internal double b;

		public Vector(double x, double y)
		{
			a = x;
			b = y;
		}

		public double X { get { return a; } set { a = value; } }

		public double Y { get { return b; } set { b = value; } }
	}

	/// <summary>
	/// A 2D extent (width and height).
	/// </summary>
	public struct Size
	{
		private double width;
		private double height;

		public Size(double width, double height)
		{
			this.width = width;
			this.height = height;
		}

		public double Width { get { return width; } set { width = value; } }

		public double Height { get { return height; } set { height = value; } }
	}
}
