/*
 * A mutable 2D point of double coordinates held in fields a and b and exposed as X and Y. It
 * converts implicitly to and from the System.Drawing integer and float points, and combines with
 * Vector through operators and matching static methods. Two points are equal when X and then Y
 * compare equal.
 */
using System;

#pragma warning disable 1591


namespace ComponentPro.Drawing
{
	/// <summary>
	/// Represents a 2D point with X and Y coordinates.
	/// </summary>
	public struct Point: IFormattable
	{
		internal double a;
		internal double b;

		/// <summary>
		/// Implicit conversion to <see cref="System.Drawing.Point"/>.
		/// </summary>
		public static implicit operator System.Drawing.Point(Point p)
		{
			// Each coordinate is cast to int, which truncates toward zero, so (2.7, -2.7) becomes
			// (2, -2); this conversion is implicit yet loses the fraction.
			return new System.Drawing.Point((int) p.X, (int) p.Y);
		}

		/// <summary>
		/// Implicit conversion to <see cref="System.Drawing.PointF"/>.
		/// </summary>
		public static implicit operator System.Drawing.PointF(Point p)
		{
			return new System.Drawing.PointF((float) p.X, (float) p.Y);
		}

		/// <summary>
		/// Implicit conversion from <see cref="System.Drawing.Point"/>.
		/// </summary>
		public static implicit operator Point(System.Drawing.Point p)
		{
			return new Point(p.X, p.Y);
		}

		/// <summary>
		/// Implicit conversion from <see cref="System.Drawing.PointF"/>.
		/// </summary>
		public static implicit operator Point(System.Drawing.PointF p)
		{
			return new Point(p.X, p.Y);
		}

		public double X
		{
			get { return a; }
			set { a = value; }
		}
		
		public double Y
		{
			get { return b; }
			set { b = value; }
		}

		/// <summary>
		/// Constructor for <see cref="Point"/>.
		/// </summary>
		/// <param name="x">The X coordinate.</param>
		/// <param name="y">The Y coordinate.</param>
		public Point(double x, double y)
		{
			this.a = x;
			this.b = y;
		}

		/// <summary>
		/// Gives the same result as operator +.
		/// </summary>
		public static Point Add(Point point, Vector vector)
		{
			return new Point(point.a + vector.a, point.b + vector.b);
		}

		/// <summary>
		/// double.Equals treats NaN as equal to NaN, while operator == does not, so a point holding
		/// NaN Equals itself but is not == itself.
		/// </summary>
		public static bool Equals(Point point1, Point point2)
		{
			if (!point1.X.Equals(point2.X))
				return false;
			return point1.Y.Equals(point2.Y);
		}

        public override bool Equals(object o)
        {
	        // The type test before unboxing makes a non-Point argument return false instead of
	        // throwing InvalidCastException.
	        if (o == null || !(o is Point))
		        return false;
	        Point point = (Point) o;
	        return Equals(this, point);
        }

        public bool Equals(Point value)
        {
	        return Equals(this, value);
        }

        public override int GetHashCode()
        {
	        double x = X;
	        double y = Y;
	        // XOR of the two hashes makes (x, y) and (y, x) hash alike.
	        return x.GetHashCode() ^ y.GetHashCode();
        }

        /// <summary>
        /// Returns a new point; this one is left unchanged.
        /// </summary>
        public Point Offset(double offsetX, double offsetY)
        {
	        return new Point(a + offsetX, b + offsetY);
        }

        public static Point operator +(Point point, Vector vector)
		{
			return new Point(point.a + vector.a, point.b + vector.b);
		}

		public static bool operator ==(Point point1, Point point2)
		{
			if (point1.X != point2.X)
				return false;
			return point1.Y == point2.Y;
		}

		public static explicit operator Size(Point point)
		{
			// Negative coordinates turn positive, so (-3, 4) gives a size of 3 by 4.
			return new Size(Math.Abs(point.a), Math.Abs(point.b));
		}

		public static explicit operator Vector(Point point)
		{
			return new Vector(point.a, point.b);
		}

		public static bool operator !=(Point point1, Point point2)
		{
			return !(point1 == point2);
		}

		public static Point operator -(Point point, Vector vector)
		{
			return new Point(point.a - vector.a, point.b - vector.b);
		}

		/// <summary>
		/// The result points from point2 to point1: (5, 5) - (2, 1) gives (3, 4).
		/// </summary>
		public static Vector operator -(Point point1, Point point2)
		{
			return new Vector(point1.a - point2.a, point1.b - point2.b);
		}

		public static Point Subtract(Point point, Vector vector)
		{
			return new Point(point.a - vector.a, point.b - vector.b);
		}

		public static Vector Subtract(Point point1, Point point2)
		{
			return new Vector(point1.a - point2.a, point1.b - point2.b);
		}

		string IFormattable.ToString(string format, IFormatProvider formatProvider)
		{
			// format and formatProvider are ignored; the result is the parameterless ToString.
			return ToString();
		}
	}
}
