using System.Collections.Generic;
using System.Drawing.Drawing2D;

/// <summary>
/// A painted path: its geometry, the brush it is filled with (null when not filled) and the
/// brush and pen settings it is stroked with (null brush when not stroked).
/// </summary>
internal class c_xc : c_gw
{
	public override LayoutElementType Type
	{
		get { return LayoutElementType.Path; }
	}

	private c_en data;

	private c_ff fill, stroke;

	/// <summary>
	/// These are the stroke settings used until they are set.
	/// </summary>
	private double strokeThickness = 1, strokeMiterLimit = 10, strokeDashOffset;

	private LineCap strokeStartLineCap, strokeEndLineCap;

	private LineJoin strokeLineJoin;

	private IEnumerable<double> strokeDashArray;

	public c_en get_Data() { return data; }

	public void set_Data(c_en value) { data = value; }

	public c_ff get_Fill() { return fill; }

	public void set_Fill(c_ff value) { fill = value; }

	public c_ff get_Stroke() { return stroke; }

	public void set_Stroke(c_ff value) { stroke = value; }

	public double get_StrokeThickness() { return strokeThickness; }

	public void set_StrokeThickness(double value) { strokeThickness = value; }

	public double get_StrokeMiterLimit() { return strokeMiterLimit; }

	public void set_StrokeMiterLimit(double value) { strokeMiterLimit = value; }

	public double get_StrokeDashOffset() { return strokeDashOffset; }

	public void set_StrokeDashOffset(double value) { strokeDashOffset = value; }

	public LineCap get_StrokeStartLineCap() { return strokeStartLineCap; }

	public void set_StrokeStartLineCap(LineCap value) { strokeStartLineCap = value; }

	public LineCap get_StrokeEndLineCap() { return strokeEndLineCap; }

	public void set_StrokeEndLineCap(LineCap value) { strokeEndLineCap = value; }

	public LineJoin get_StrokeLineJoin() { return strokeLineJoin; }

	public void set_StrokeLineJoin(LineJoin value) { strokeLineJoin = value; }

	public IEnumerable<double> get_StrokeDashArray() { return strokeDashArray; }

	public void set_StrokeDashArray(IEnumerable<double> value) { strokeDashArray = value; }

	public override c_ti c_d24ac227()
	{
		// MemberwiseClone leaves fill, stroke and the dash array shared with the original. Only
		// data is replaced, by the result of data.c_d24ac227().
		c_xc copy = (c_xc)MemberwiseClone();
		copy.data = data == null ? null : data.c_d24ac227();
		return copy;
	}

	public override void ApplyTransformMatrix(c_b parentMatrix)
	{
		// The bounds come from the geometry under this element's transform combined with the
		// parent's, in that order. No geometry gives Rect.Empty.
		set_BoundingRect(data == null ? ComponentPro.Drawing.Rect.Empty : data.c_6a8144d3(get_TransformMatrix() * parentMatrix));
	}
}
