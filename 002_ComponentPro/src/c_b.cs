using System;
using ComponentPro.Drawing;

/// <summary>
/// An affine matrix [m11 m12 0; m21 m22 0; dx dy 1] acting on row vectors, as PDF's cm. The
/// mutating operations append: after c_20a02c5e the translation is applied last.
/// </summary>
internal struct c_b
{
	private double m11;
	private double m12;
	private double m21;
	private double m22;
	private double dx;
	private double dy;

	public c_b(double m11, double m12, double m21, double m22, double dx, double dy)
	{
		this.m11 = m11;
		this.m12 = m12;
		this.m21 = m21;
		this.m22 = m22;
		this.dx = dx;
		this.dy = dy;
	}

	public static c_b Identity
	{
		get { return new c_b(1, 0, 0, 1, 0, 0); }
	}

	public double M11 { get { return m11; } }

	public double M12 { get { return m12; } }

	public double M21 { get { return m21; } }

	public double M22 { get { return m22; } }

	public double OffsetX { get { return dx; } }

	public double OffsetY { get { return dy; } }

	public static c_b operator *(c_b a, c_b b)
	{
		return new c_b(
			a.m11 * b.m11 + a.m12 * b.m21,
			a.m11 * b.m12 + a.m12 * b.m22,
			a.m21 * b.m11 + a.m22 * b.m21,
			a.m21 * b.m12 + a.m22 * b.m22,
			a.dx * b.m11 + a.dy * b.m21 + b.dx,
			a.dx * b.m12 + a.dy * b.m22 + b.dy);
	}

	/// <summary>Whether this is the identity.</summary>
	public bool c_a7198cab()
	{
		return m11 == 1 && m12 == 0 && m21 == 0 && m22 == 1 && dx == 0 && dy == 0;
	}

	/// <summary>Appends a translation.</summary>
	public c_b c_20a02c5e(double offsetX, double offsetY)
	{
		dx += offsetX;
		dy += offsetY;
		return this;
	}

	/// <summary>Appends a scale about the point (centerX, centerY): applied after this matrix.</summary>
	public void c_eea0436a(double scaleX, double scaleY, double centerX, double centerY)
	{
		this = this * new c_b(scaleX, 0, 0, scaleY, centerX - scaleX * centerX, centerY - scaleY * centerY);
	}

	/// <summary>
	/// Prepends a scale and an offset: applied before this matrix (the page's y flip, an image's
	/// flip of its unit square).
	/// </summary>
	public void c_2d7cad2d(double scaleX, double scaleY, double centerX, double centerY)
	{
		this = new c_b(scaleX, 0, 0, scaleY, centerX, centerY) * this;
	}

	/// <summary>Appends a rotation by the angle in degrees about the point (centerX, centerY).</summary>
	public void c_3261c23e(double angle, double centerX, double centerY)
	{
		double radians = angle * Math.PI / 180.0;
		double cos = Math.Cos(radians);
		double sin = Math.Sin(radians);
		// whole quarter turns are kept exact
		if (angle % 90 == 0)
		{
			cos = Math.Round(cos);
			sin = Math.Round(sin);
		}
		this = this * new c_b(cos, sin, -sin, cos, centerX - centerX * cos + centerY * sin, centerY - centerX * sin - centerY * cos);
	}

	/// <summary>Transforms a point.</summary>
	public Point c_65aaba64(Point point)
	{
		return new Point(point.X * m11 + point.Y * m21 + dx, point.X * m12 + point.Y * m22 + dy);
	}
}
