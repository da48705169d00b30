using ComponentPro.Drawing;
using ComponentPro.PdfInspector;

/// <summary>
/// A straight line from the end of the previous segment to Point.
/// </summary>
internal class c_qo : _VTPathSegment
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

	public override _VTPathSegment Clone()
	{
		c_qo copy = new c_qo();
		copy.point = point;
		return copy;
	}

	public override void Transform(_VTransform trans)
	{
		point = trans.TransformPoint(point);
	}
}
