using System.Collections.Generic;
using ComponentPro.Drawing;
using ComponentPro.PdfInspector;

/// <summary>
/// A path geometry: its figures, fill rule and the matrix its points are given through.
/// </summary>
internal class c_en
{
	private readonly List<c_em> figures = new List<c_em>();

	private c_el fillRule = c_el.b;

	private c_b transformMatrix = c_b.Identity;

	public List<c_em> get_Figures() { return figures; }

	public c_el get_FillRule() { return fillRule; }

	public void set_FillRule(c_el value) { fillRule = value; }

	public c_b get_TransformMatrix() { return transformMatrix; }

	public void set_TransformMatrix(c_b value) { transformMatrix = value; }

	public bool get_IsEmpty()
	{
		// Figures with only a start point and no segments count as empty.
		foreach (c_em figure in figures)
		{
			if (figure.Segments.Count > 0)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>A closed rectangle figure.</summary>
	public static c_en c_6e1768f9(Rect rect)
	{
		c_en geometry = new c_en();
		c_em figure = new c_em();
		figure.StartPoint = new Point(rect.Left, rect.Top);
		// Corners go top-left, top-right, bottom-right, bottom-left; IsClosed supplies the last
		// edge back to the start.
		foreach (Point p in new Point[] { new Point(rect.Right, rect.Top), new Point(rect.Right, rect.Bottom), new Point(rect.Left, rect.Bottom) })
		{
			c_qo line = new c_qo();
			line.set_Point(p);
			figure.Segments.Add(line);
		}
		figure.IsClosed = true;
		figure.IsFilled = true;
		geometry.figures.Add(figure);
		return geometry;
	}

	public c_en c_d24ac227()
	{
		c_en copy = new c_en();
		copy.fillRule = fillRule;
		copy.transformMatrix = transformMatrix;
		foreach (c_em figure in figures)
		{
			// The copy gets its own figure list, filled with clones, instead of sharing this one.
			copy.figures.Add(figure.Clone());
		}
		return copy;
	}

	/// <summary>The bounds of the figures' points (curves by their control points) through a matrix.</summary>
	public Rect c_6a8144d3(c_b matrix)
	{
		// The bounds start inverted. With no figures minX stays above maxX, and Empty is returned.
		double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;
		foreach (c_em figure in figures)
		{
			// The start point counts even when a figure has no segments.
			List<Point> points = new List<Point> { figure.StartPoint };
			foreach (c_ek segment in figure.Segments)
			{
				// Control points may lie off the curve, so these bounds can exceed the drawn
				// shape.
				points.AddRange(Points(segment));
			}
			foreach (Point p in points)
			{
				Point t = matrix.c_65aaba64(p);
				minX = System.Math.Min(minX, t.X);
				minY = System.Math.Min(minY, t.Y);
				maxX = System.Math.Max(maxX, t.X);
				maxY = System.Math.Max(maxY, t.Y);
			}
		}
		return minX > maxX ? Rect.Empty : new Rect(minX, minY, maxX - minX, maxY - minY);
	}

	/// <summary>The points that define a segment (a curve by its control points).</summary>
	private static IEnumerable<Point> Points(c_ek segment)
	{
		if (segment is c_qo)
		{
			return new[] { ((c_qo)segment).get_Point() };
		}
		if (segment is c_qn)
		{
			c_qn curve = (c_qn)segment;
			return new[] { curve.Point1, curve.Point2, curve.Point3 };
		}
		if (segment is _VTPathLineSegment)
		{
			_VTPathLineSegment line = (_VTPathLineSegment)segment;
			return new[] { line.Point1, line.Point2 };
		}
		_VTPathMoveSegment move = segment as _VTPathMoveSegment;
		// Any other kind of segment adds no points.
		return move == null ? new Point[0] : new[] { move.Point };
	}
}
