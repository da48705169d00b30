using ComponentPro.Drawing;

/// <summary>
/// A cubic Bezier curve with control points Point1 and Point2, ending at Point3.
/// </summary>
internal class c_qn : c_ek
{
	private Point point1, point2, point3;

	public Point get_Point1() { return point1; }

	public void set_Point1(Point value) { point1 = value; }

	public Point get_Point2() { return point2; }

	public void set_Point2(Point value) { point2 = value; }

	public Point get_Point3() { return point3; }

	public void set_Point3(Point value) { point3 = value; }

	public override c_ek c_d24ac227()
	{
		c_qn copy = new c_qn();
		copy.point1 = point1;
		copy.point2 = point2;
		copy.point3 = point3;
		return copy;
	}

	public override Point[] c_5c1a9f0e()
	{
		return new Point[] { point1, point2, point3 };
	}
}
