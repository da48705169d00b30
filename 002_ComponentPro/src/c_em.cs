using System.Collections.Generic;
using ComponentPro.Drawing;

/// <summary>
/// A figure of a path: a start point and the segments that follow it.
/// </summary>
internal class c_em
{
	private readonly List<c_ek> segments = new List<c_ek>();

	private Point startPoint;

	private bool isClosed;

	private bool isFilled;

	public List<c_ek> get_Segments() { return segments; }

	public Point get_StartPoint() { return startPoint; }

	public void set_StartPoint(Point value) { startPoint = value; }

	public bool get_IsClosed() { return isClosed; }

	public void set_IsClosed(bool value) { isClosed = value; }

	public bool get_IsFilled() { return isFilled; }

	public void set_IsFilled(bool value) { isFilled = value; }

	public c_em c_d24ac227()
	{
		c_em copy = new c_em();
		copy.startPoint = startPoint;
		copy.isClosed = isClosed;
		copy.isFilled = isFilled;
		foreach (c_ek segment in segments)
		{
			copy.segments.Add(segment.c_d24ac227());
		}
		return copy;
	}
}
