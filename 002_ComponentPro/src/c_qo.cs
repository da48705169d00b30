using ComponentPro.Drawing;

/// <summary>
/// A straight line to Point.
/// </summary>
internal class c_qo : c_ek
{
	private Point point;

	public Point get_Point()
	{
		return point;
	}

	public void set_Point(Point value)
	{
		point = value;
	}

	public override c_ek c_d24ac227()
	{
		c_qo copy = new c_qo();
		copy.point = point;
		return copy;
	}

	public override Point[] c_5c1a9f0e()
	{
		return new Point[] { point };
	}
}
