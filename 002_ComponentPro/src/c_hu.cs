using System.Drawing.Drawing2D;
using ComponentPro.Drawing;

/// <summary>
/// The graphics state of a content stream (q/Q save and restore it): CTM, colours and colour
/// spaces, line settings, and the clipping group elements are added to.
/// </summary>
internal class c_hu
{
	private c_b ctm = c_b.Identity;

	private c_qu colorSpace, strokeColorSpace;

	private c_ff brush = new c_qz(c_cx.get_Black()), strokeBrush = new c_qz(c_cx.get_Black());

	private double lineWidth = 1, miterLimit = 10, dashOffset, flatness = 1;

	private double alpha = 1, strokeAlpha = 1;

	private int lineCap, lineJoin;

	private double[] dashPattern = new double[0];

	private string renderingIntent;

	private c_wz clippingContainer;

	/// <summary>A new state whose clipping group clips to the rectangle.</summary>
	public c_hu(Rect rect)
	{
		clippingContainer = new c_wz();
		clippingContainer.set_Clip(c_en.c_6e1768f9(rect));
	}

	/// <summary>A copy of the state; the clipping group is shared, not copied.</summary>
	public c_hu(c_hu other)
	{
		ctm = other.ctm;
		colorSpace = other.colorSpace;
		strokeColorSpace = other.strokeColorSpace;
		brush = other.brush;
		strokeBrush = other.strokeBrush;
		lineWidth = other.lineWidth;
		miterLimit = other.miterLimit;
		dashOffset = other.dashOffset;
		flatness = other.flatness;
		alpha = other.alpha;
		strokeAlpha = other.strokeAlpha;
		lineCap = other.lineCap;
		lineJoin = other.lineJoin;
		dashPattern = other.dashPattern;
		renderingIntent = other.renderingIntent;
		clippingContainer = other.clippingContainer;
	}

	public c_b get_Ctm() { return ctm; }

	public void set_Ctm(c_b value) { ctm = value; }

	public c_qu get_ColorSpace() { return colorSpace; }

	public void set_ColorSpace(c_qu value) { colorSpace = value; }

	public c_qu get_StrokeColorSpace() { return strokeColorSpace; }

	public void set_StrokeColorSpace(c_qu value) { strokeColorSpace = value; }

	public c_ff get_Brush() { return brush; }

	public void set_Brush(c_ff value) { brush = value; }

	public c_ff get_StrokeBrush() { return strokeBrush; }

	public void set_StrokeBrush(c_ff value) { strokeBrush = value; }

	public double get_LineWidth() { return lineWidth; }

	public void set_LineWidth(double value) { lineWidth = value; }

	public int get_LineCap() { return lineCap; }

	public void set_LineCap(int value) { lineCap = value; }

	public int get_LineJoin() { return lineJoin; }

	public void set_LineJoin(int value) { lineJoin = value; }

	public double get_MiterLimit() { return miterLimit; }

	public void set_MiterLimit(double value) { miterLimit = value; }

	public double[] get_DashPattern() { return dashPattern; }

	public void set_DashPattern(double[] value) { dashPattern = value ?? new double[0]; }

	public double get_DashOffset() { return dashOffset; }

	public void set_DashOffset(double value) { dashOffset = value; }

	public string get_RenderingIntent() { return renderingIntent; }

	public void set_RenderingIntent(string value) { renderingIntent = value; }

	public double get_Flatness() { return flatness; }

	public void set_Flatness(double value) { flatness = value; }

	public c_wz get_ClippingContainer() { return clippingContainer; }

	public void set_ClippingContainer(c_wz value) { clippingContainer = value; }

	/// <summary>Applies the entries an ExtGState dictionary (gs) holds.</summary>
	public void c_e02c1a35(c_sb value)
	{
		if (value == null)
		{
			return;
		}
		if (value.LineWidth != null) lineWidth = value.LineWidth.get_Value();
		if (value.LineCap != null) lineCap = value.LineCap.get_Value();
		if (value.LineJoin != null) lineJoin = value.LineJoin.get_Value();
		if (value.MitterLimit != null) miterLimit = value.MitterLimit.get_Value();
		if (value.DashPattern != null)
		{
			c_ia dashes = value.DashPattern.c_d94be03d<c_ia>(0);
			if (dashes != null) dashPattern = dashes.c_7af62614();
			value.DashPattern.c_ed085ef9(1, out dashOffset);
		}
		if (value.RenderingIndent != null) renderingIntent = value.RenderingIndent.get_Value();
		if (value.StrokeAlphaConstant != null) strokeAlpha = value.StrokeAlphaConstant.get_Value();
		if (value.AlphaConstant != null) alpha = value.AlphaConstant.get_Value();
	}

	/// <summary>The fill brush, with the fill alpha (ca) applied to a plain colour.</summary>
	public c_ff c_ca8b047e()
	{
		return WithAlpha(brush, alpha);
	}

	/// <summary>The stroke brush, with the stroke alpha (CA) applied to a plain colour.</summary>
	public c_ff c_52f36a03()
	{
		return WithAlpha(strokeBrush, strokeAlpha);
	}

	/// <summary>J: 0 butt, 1 round, 2 projecting square.</summary>
	public LineCap c_7603bc9()
	{
		return lineCap == 1 ? LineCap.Round : lineCap == 2 ? LineCap.Square : LineCap.Flat;
	}

	/// <summary>j: 0 miter, 1 round, 2 bevel.</summary>
	public LineJoin c_587f69c7()
	{
		return lineJoin == 1 ? LineJoin.Round : lineJoin == 2 ? LineJoin.Bevel : LineJoin.Miter;
	}

	private static c_ff WithAlpha(c_ff value, double alpha)
	{
		c_qz solid = value as c_qz;
		if (solid == null || alpha >= 1)
		{
			return value;
		}
		c_cx color = solid.get_Color();
		return new c_qz(c_cx.c_e3610053((byte)(color.A * System.Math.Max(0, alpha)), color.R, color.G, color.B));
	}
}
