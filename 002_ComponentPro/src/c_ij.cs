/*
 * Replays drawing and text operators against a current graphics state and text state, and builds
 * path, image and group objects from them. Move, line and curve calls add figures and segments to
 * a current geometry. Stroke, fill and clip calls wrap that geometry with the current
 * transformation matrix and style, and the paint calls then start a new empty geometry. Save and
 * restore push and pop both states together on stacks. Text calls update the line and text
 * matrices, and the current font builds glyphs from this object.
 */
using System;
using System.Collections.Generic;
using System.Linq;


internal class c_ij
{
	/// <summary>
	/// Line widths at or below this value are replaced by 0.5 in c_d5ea6fbf.
	/// </summary>
	private const double MinLineWidth = 1E-05;

	/// <summary>
	/// Saved graphics states: c_78d4e8fe pushes to this and to textStates together, and c_29761cf0
	/// pops both.
	/// </summary>
	private readonly System.Collections.Generic.Stack<c_hu> graphicsStates;

	private readonly System.Collections.Generic.Stack<c_hx> textStates;

	private readonly c_ip reader;

	private c_hx textState;

	private c_hu graphicsState;

	/// <summary>
	/// Collects figures until a paint call consumes it; stroke and fill calls then replace it with
	/// a new c_en.
	/// </summary>
	private c_en currentPathGeometry;

	/// <summary>
	/// Segment calls append here, so c_4a12a9e9 must run first; paint calls set it back to null.
	/// </summary>
	private c_em currentPathFigure;

	/// <summary>
	/// The last endpoint; c_857bbbff uses it as the first control point of its curve.
	/// </summary>
	private ComponentPro.Drawing.Point currentPoint;

	public c_hx get_TextState()
	{
		return textState;
	}

	public void set_TextState(c_hx value)
	{
		textState = value;
	}

	public c_hu get_GraphicsState()
	{
		return graphicsState;
	}

	public void set_GraphicsState(c_hu value)
	{
		graphicsState = value;
	}

	public c_en get_CurrentPathGeometry()
	{
		return currentPathGeometry;
	}

	public void set_CurrentPathGeometry(c_en value)
	{
		currentPathGeometry = value;
	}

	public c_em get_CurrentPathFigure()
	{
		return currentPathFigure;
	}

	public void set_CurrentPathFigure(c_em value)
	{
		currentPathFigure = value;
	}

	public ComponentPro.Drawing.Point get_CurrentPoint()
	{
		return currentPoint;
	}

	public void set_CurrentPoint(ComponentPro.Drawing.Point value)
	{
		currentPoint = value;
	}

	public c_iq get_ResourcesManager()
	{
		return reader.ResourceManager;
	}

	public c_ij(c_ip reader, ComponentPro.Drawing.Rect rect)
	{
		this.reader = reader;
		// Fill and stroke both start with a c_vz color space tied to the reader; the stacks start
		// empty.
		set_GraphicsState(new c_hu(rect));
		get_GraphicsState().set_ColorSpace(new c_vz(reader));
		get_GraphicsState().set_StrokeColorSpace(new c_vz(reader));
		set_TextState(new c_hx());
		set_CurrentPathGeometry(new c_en());
		graphicsStates = new System.Collections.Generic.Stack<c_hu>();
		textStates = new System.Collections.Generic.Stack<c_hx>();
	}

	public void c_78d4e8fe()
	{
		// Pushes new instances built from the current states; c_29761cf0 makes the popped
		// instances current again.
		graphicsStates.Push(new c_hu(get_GraphicsState()));
		textStates.Push(new c_hx(get_TextState()));
	}

	public void c_29761cf0()
	{
		// Each stack is checked on its own, so a restore with no matching save changes nothing and
		// does not throw.
		if (graphicsStates.Count > 0)
		{
			set_GraphicsState(graphicsStates.Pop());
		}
		if (textStates.Count > 0)
		{
			set_TextState(textStates.Pop());
		}
	}

	public void c_4e59b1e7(double m11, double m12, double m21, double m22, double offsetX, double offsetY)
	{
		// The new matrix is multiplied on the left of the existing CTM, so it is expressed in the
		// coordinate space the current CTM defines.
		get_GraphicsState().set_Ctm(new c_b(m11, m12, m21, m22, offsetX, offsetY) * get_GraphicsState().get_Ctm());
	}

	public void c_d5ea6fbf(double value)
	{
		// For example, 0 or 1E-06 becomes 0.5, while 0.01 is kept.
		if (value <= MinLineWidth)
		{
			get_GraphicsState().set_LineWidth(0.5);
		}
		else
		{
			get_GraphicsState().set_LineWidth(value);
		}
	}

	public void c_760860d(int value)
	{
		get_GraphicsState().set_LineCap(value);
	}

	public void c_587fb423(int value)
	{
		get_GraphicsState().set_LineJoin(value);
	}

	public void c_a687bcca(double value)
	{
		get_GraphicsState().set_MiterLimit(value);
	}

	public void c_e4c4a3d9(c_ia dashPattern, double phase)
	{
		// Entries are stored in user units; c_551d80a later divides each one by the stroke
		// thickness.
		get_GraphicsState().set_DashPattern(dashPattern.c_7af62614());
		get_GraphicsState().set_DashOffset(phase);
	}

	public void c_c12c5703(string value)
	{
		get_GraphicsState().set_RenderingIntent(value);
	}

	public void c_ed0380e(double value)
	{
		get_GraphicsState().set_Flatness(value);
	}

	public void c_1a1c6f73(c_sb value)
	{
	    get_GraphicsState().c_e02c1a35(value);
	}

	public void c_4a12a9e9(double x, double y)
	{
		// Two moves in a row would leave an empty figure, so it is dropped before the new one is
		// started.
		if (get_CurrentPathFigure() != null && get_CurrentPathFigure().Segments.Count == 0)
		{
			get_CurrentPathGeometry().get_Figures().Remove(get_CurrentPathFigure());
		}
		set_CurrentPathFigure(new c_em());
		set_CurrentPoint(new ComponentPro.Drawing.Point(x, y));
		get_CurrentPathFigure().StartPoint = get_CurrentPoint();
		get_CurrentPathGeometry().get_Figures().Add(get_CurrentPathFigure());
	}

	public void c_60684e62(double x, double y)
	{
		set_CurrentPoint(new ComponentPro.Drawing.Point(x, y));
		System.Collections.Generic.List<c_ek> segs = get_CurrentPathFigure().Segments;
		c_qo lineSegment = new c_qo();
		lineSegment.set_Point(get_CurrentPoint());
		segs.Add(lineSegment);
	}

	public void c_2e03cfd3(double x1, double y1, double x2, double y2, double x3, double y3)
	{
		c_qn cubicBezierSegment = new c_qn();
		cubicBezierSegment.Point1 = new ComponentPro.Drawing.Point(x1, y1);
		cubicBezierSegment.Point2 = new ComponentPro.Drawing.Point(x2, y2);
		cubicBezierSegment.Point3 = new ComponentPro.Drawing.Point(x3, y3);
		get_CurrentPathFigure().Segments.Add(cubicBezierSegment);
		set_CurrentPoint(cubicBezierSegment.Point3);
	}

	public void c_857bbbff(double x2, double y2, double x3, double y3)
	{
		// The first control point is the current point, read before the curve's end replaces it.
		c_qn ys = new c_qn();
		ys.Point1 = get_CurrentPoint();
		ys.Point2 = new ComponentPro.Drawing.Point(x2, y2);
		ys.Point3 = new ComponentPro.Drawing.Point(x3, y3);
		get_CurrentPathFigure().Segments.Add(ys);
		set_CurrentPoint(ys.Point3);
	}

	public void c_857bbcbd(double x1, double y1, double x3, double y3)
	{
		c_qn v = new c_qn();
		v.Point1 = new ComponentPro.Drawing.Point(x1, y1);
		v.Point2 = new ComponentPro.Drawing.Point(x3, y3);
		// The second control point equals the end point.
		v.Point3 = new ComponentPro.Drawing.Point(x3, y3);
		get_CurrentPathFigure().Segments.Add(v);
		set_CurrentPoint(v.Point3);
	}

	public void c_cfa1c227()
	{
		// Closing when no figure is open is ignored.
		if (get_CurrentPathFigure() == null)
		{
			return;
		}
		get_CurrentPathFigure().IsClosed = true;
	}

	public void c_13741c03(double x, double y, double width, double height)
	{
		// For example (10, 20, 5, 3) gives corners (10,20), (15,20), (15,23), (10,23), and the
		// figure is then closed.
		c_4a12a9e9(x, y);
		c_60684e62(x + width, y);
		c_60684e62(x + width, y + height);
		c_60684e62(x, y + height);
		c_cfa1c227();
	}

	public c_xc c_551d80a()
	{
		// The returned path keeps the old geometry; the fields are reset so the next path starts
		// empty.
		c_xc g = c_216132d0();
	    c_551d80a(g);
		set_CurrentPathGeometry(new c_en());
		set_CurrentPathFigure(null);
		return g;
	}

	public c_xc c_e32419df()
	{
		c_cfa1c227();
		return c_551d80a();
	}

	public c_xc c_47aaa7f8()
	{
		return c_47aaa7f8(c_el.b);
	}

	public c_xc c_47aaa7f8(c_el fillRule)
	{
		c_xc xc = c_216132d0();
	    c_47aaa7f8(xc, fillRule);
		set_CurrentPathGeometry(new c_en());
		set_CurrentPathFigure(null);
		return xc;
	}

	public c_xc c_9b919772()
	{
		return c_9b919772(c_el.b);
	}

	/// <summary>
	/// Figures are filled without being marked closed, so open subpaths are stroked open.
	/// </summary>
	public c_xc c_9b919772(c_el fillRule)
	{
		c_xc xc = c_216132d0();
		foreach (c_em figure in xc.get_Data().get_Figures())
		{
			figure.IsFilled = true;
		}
		xc.get_Data().set_FillRule(fillRule);
		// The fill brush is set here and the stroke is set by c_551d80a after it, so the path is
		// both filled and stroked.
		xc.set_Fill(get_GraphicsState().c_ca8b047e());
	    c_551d80a(xc);
		set_CurrentPathGeometry(new c_en());
		set_CurrentPathFigure(null);
		return xc;
	}

	public c_xc c_c8aca33f()
	{
		return c_c8aca33f(c_el.b);
	}

	public c_xc c_c8aca33f(c_el fillRule)
	{
		// Only the current figure, the last one started, is marked closed before filling and
		// stroking.
		c_cfa1c227();
		c_xc xc = c_9b919772(fillRule);
		set_CurrentPathGeometry(new c_en());
		set_CurrentPathFigure(null);
		return xc;
	}

	public void c_b55600e()
	{
		// Drops the current path without painting it.
		set_CurrentPathGeometry(new c_en());
		set_CurrentPathFigure(null);
	}

	public void c_d7497456()
	{
		c_d7497456(c_el.b);
	}

	public void c_d7497456(c_el fillRule)
	{
		// With an empty path the clip stays as it was. Otherwise every figure of the c_d24ac227
		// result is closed and filled with the rule, and it takes the CTM. The new container goes
		// inside the current clipping container and then replaces it, so clips nest. The current
		// path is not reset here.
		if (!get_CurrentPathGeometry().get_IsEmpty())
		{
			c_wz clippingContainer = new c_wz();
			clippingContainer.set_Clip(get_CurrentPathGeometry().c_d24ac227());
		    c_47aaa7f8(clippingContainer.get_Clip(), fillRule);
			clippingContainer.get_Clip().set_TransformMatrix(get_GraphicsState().get_Ctm());
			get_GraphicsState().get_ClippingContainer().get_Content().c_feeb8e1d(clippingContainer);
			get_GraphicsState().set_ClippingContainer(clippingContainer);
		}
	}

	public void c_ee2564c1(c_qu value)
	{
		get_GraphicsState().set_StrokeColorSpace(value);
		get_GraphicsState().set_StrokeBrush(value.DefaultBrush);
	}

	public void c_c7510396(c_qu value)
	{
		get_GraphicsState().set_ColorSpace(value);
		get_GraphicsState().set_Brush(value.DefaultBrush);
	}

	public void c_7b439fc1(c_ff value)
	{
		get_GraphicsState().set_StrokeBrush(value);
	}

	public void c_9234c1a3(c_ff value)
	{
		get_GraphicsState().set_Brush(value);
	}

	public void c_aa5a365(double gray)
	{
		// c_ee2564c1 first sets the color space's default brush, and the next call replaces it
		// with the gray color.
		c_ee2564c1(new c_vz(reader));
		c_7b439fc1(new c_qz(c_cx.c_82bd44ab(gray)));
	}

	public void c_b93bc79f(double gray)
	{
		c_c7510396(new c_vz(reader));
		c_9234c1a3(new c_qz(c_cx.c_82bd44ab(gray)));
	}

	public void c_470ee583(c_cx rgbc)
	{
		c_ee2564c1(new c_wa(reader));
		c_7b439fc1(new c_qz(rgbc));
	}

	public void c_f0ca4488(c_cx rgbc)
	{
		c_c7510396(new c_wa(reader));
		c_9234c1a3(new c_qz(rgbc));
	}

	public void c_377460c0(c_cx cmykc)
	{
		c_ee2564c1(new c_vy(reader));
		c_7b439fc1(new c_qz(cmykc));
	}

	public void c_4112636(c_cx cmykc)
	{
		c_c7510396(new c_vy(reader));
		c_9234c1a3(new c_qz(cmykc));
	}

	public c_xb c_3d0fba43(c_ym image)
	{
		c_xb imageSource = new c_xb();
		// The image is registered with the resource manager, and only the returned key is kept on
		// the image source.
		imageSource.set_ImageSourceKey(reader.ResourceManager.c_239ee924(image));
		imageSource.set_TransformMatrix(get_GraphicsState().get_Ctm());
		if (image.get_ImageMask().get_Value())
		{
			// A mask image takes the color of the current fill brush as its stencil color.
			imageSource.set_StencilColor(new c_cx?((get_GraphicsState().c_ca8b047e() as c_qz).get_Color()));
		}
		return imageSource;
	}

	public c_xb c_779ddcee(c_kq inlineImage)
	{
		c_xb imageSource = new c_xb();
		imageSource.set_ImageSourceKey(reader.ResourceManager.c_71e1d2d8(inlineImage));
		imageSource.set_TransformMatrix(get_GraphicsState().get_Ctm());
		return imageSource;
	}

	public c_wz c_ec934853(c_sh context, c_yl form)
	{
		// The state is saved and restored around the form, and the group's transform is the form
		// matrix times the CTM.
		c_78d4e8fe();
		c_b matrix = form.get_Matrix().c_eae4930a();
		c_wz group = new c_wz();
		group.set_TransformMatrix(matrix * get_GraphicsState().get_Ctm());
		foreach (c_ti item in get_ResourcesManager().c_659fd998(context, form))
		{
			group.get_Content().c_feeb8e1d(item.c_d24ac227());
		}
		c_29761cf0();
		return group;
	}

	public c_ti c_fdc89723(c_sh context, c_wp oc)
	{
		// Image XObjects become image sources and form XObjects become groups; any other kind
		// throws NotSupportedException.
		c_ym pn = oc as c_ym;
		if (pn != null)
		{
			return c_3d0fba43(pn);
		}
		c_yl form = oc as c_yl;
		if (form != null)
		{
			return c_ec934853(context, form);
		}
		throw new System.NotSupportedException("XObject is not supported.");
	}

	public void c_6fc2945a(double value)
	{
		get_TextState().set_CharSpacing(value);
	}

	public void c_defd0e5f(double value)
	{
		get_TextState().set_WordSpacing(value);
	}

	public void c_ded09d7(double value)
	{
		get_TextState().set_HorizontalScaling(value);
	}

	public void c_4a850579(double value)
	{
		// Stored negated: a value of 12 is kept as -12, so c_34562d6a moves the line by -12.
		get_TextState().set_Leading(-value);
	}

	public void c_201647b6(c_se font, double fontSize)
	{
		get_TextState().set_Font(font);
		get_TextState().set_FontSize(fontSize);
	}

	public void c_be6b2972(c_hs value)
	{
		get_TextState().set_RenderingMode(value);
	}

	public void c_4d8c05ff(double value)
	{
		get_TextState().set_Rise(value);
	}

	public void c_fa088091(double tx, double ty)
	{
		c_b translateMatrix = new c_b(1.0, 0.0, 0.0, 1.0, tx, ty);
		// The translation is applied to the line matrix. Both matrices are then set to the result,
		// which discards any glyph advances kept in the text matrix.
		c_b lineMatrix = translateMatrix * get_TextState().get_TextLineMatrix();
		get_TextState().set_TextLineMatrix(lineMatrix);
		get_TextState().set_TextMatrix(lineMatrix);
	}

	public void c_8f5f26(double tx, double ty)
	{
		// The value is negated twice, so the leading becomes ty: with ty = -14, later next-line
		// calls also move by -14.
		c_4a850579(0 - ty);
		c_fa088091(tx, ty);
	}

	public void c_5ec577f9(double m11, double m12, double m21, double m22, double offsetX, double offsetY)
	{
		get_TextState().set_TextLineMatrix(new c_b(m11, m12, m21, m22, offsetX, offsetY));
		get_TextState().set_TextMatrix(get_TextState().get_TextLineMatrix());
	}

	public void c_34562d6a()
	{
		c_fa088091(0.0, get_TextState().get_Leading());
	}

	public void c_fc8199f5()
	{
		// Nested begin-text calls throw. Each text object starts with both matrices at identity.
		if (get_TextState().get_IsInTextMode())
		{
			throw new System.InvalidOperationException("Already in text mode.");
		}
		get_TextState().set_IsInTextMode(true);
		c_b identity = c_b.Identity;
		get_TextState().set_TextLineMatrix(identity);
		get_TextState().set_TextMatrix(identity);
	}

	public void c_b5e3327e()
	{
		get_TextState().set_IsInTextMode(false);
	}

	public c_xa c_c8300601(c_ih value)
	{
		c_se font = get_TextState().get_Font();
		c_xa textRun = new c_xa();
		textRun.get_Glyphs().c_a21b74b3(font.c_534957a3(this, value));
		return textRun;
	}

	public c_xa c_79516fd8(c_ih value)
	{
		// Moves to the next line, then shows the string.
		c_34562d6a();
		return c_c8300601(value);
	}

	public c_xa c_79516fd8(c_ih value, double wordSpace, double charSpace)
	{
		// The spacing values stay in the text state after the call returns.
		c_defd0e5f(wordSpace);
		c_6fc2945a(charSpace);
		return c_79516fd8(value);
	}

	public c_xa c_c8300601(c_ia value)
	{
		c_se font = get_TextState().get_Font();
		c_xa textRun = new c_xa();
		for (int i = 0; i < value.get_Count(); i++)
		{
			// String elements are turned into glyphs by the font. Any other element is read as a
			// number and shifts the text matrix through the private c_963f8a03.
			c_ih o = value[i] as c_ih;
			if (o != null)
			{
				textRun.get_Glyphs().c_a21b74b3(font.c_534957a3(this, o));
				continue;
			}
			value.c_ed085ef9(i, out double num);
			c_963f8a03(num);
		}
		return textRun;
	}

	public c_b c_edecc83f(bool rise)
	{
		// With font size 10, scaling 100 and rise 0, true gives (10,0,0,10,0,0) and false gives
		// (10,0,0,-10,0,10), which flips vertically and shifts by the size. The result is then
		// combined with the text matrix and the CTM.
		c_b translateMatrix = new c_b(get_TextState().get_FontSize() * (get_TextState().get_HorizontalScaling() / 100.0), 0, 0,
			(rise ? get_TextState().get_FontSize() : (0.0 - get_TextState().get_FontSize())), 0,
			(rise ? get_TextState().get_Rise() : (get_TextState().get_FontSize() + get_TextState().get_Rise())));
		return translateMatrix * get_TextState().get_TextMatrix() * get_GraphicsState().get_Ctm();
	}

	public void c_963f8a03(c_tj offset)
	{
		get_TextState().set_TextMatrix(c_hb.c_5f449b61(get_TextState().get_TextMatrix(), offset));
	}

	private static void c_47aaa7f8(c_en geometry, c_el value)
	{
		// Marks every figure closed and filled, then sets the geometry's fill rule.
		foreach (c_em figure in geometry.get_Figures())
		{
			figure.IsClosed = true;
			figure.IsFilled = true;
		}
		geometry.set_FillRule(value);
	}

	private void c_963f8a03(double advanceWidth)
	{
	    // The number is in thousandths of the font size: -250 at size 12 and scaling 100 gives -3.
	    // With an identity text matrix the delta is (-3,0), which is passed negated as (3,0), so
	    // positive numbers move left.
	    double num = advanceWidth * 0.001 * get_TextState().get_FontSize() * get_TextState().get_HorizontalScaling() / 100.0;
	    ComponentPro.Drawing.Point point = get_TextState().get_TextMatrix().c_65aaba64(new ComponentPro.Drawing.Point(0.0, 0.0));
	    ComponentPro.Drawing.Point point2 = get_TextState().get_TextMatrix().c_65aaba64(new ComponentPro.Drawing.Point(num, 0.0));
	    get_TextState().set_TextMatrix(get_TextState().get_TextMatrix().c_20a02c5e(0.0 - (point2.X - point.X), 0.0 - (point2.Y - point.Y)));
	}

	private c_xc c_216132d0()
	{
		// The path is given the current geometry together with the current CTM.
		c_xc path = new c_xc();
		path.set_Data(get_CurrentPathGeometry());
		path.set_TransformMatrix(get_GraphicsState().get_Ctm());
		return path;
	}

	private void c_47aaa7f8(c_xc path, c_el rule)
	{
	    c_47aaa7f8(path.get_Data(), rule);
	    path.set_Fill(get_GraphicsState().c_ca8b047e());
	}

	private void c_551d80a(c_xc path)
	{
		path.set_StrokeThickness(get_GraphicsState().get_LineWidth());
		// The same cap is used at both ends.
		path.set_StrokeStartLineCap(get_GraphicsState().c_7603bc9());
		path.set_StrokeEndLineCap(get_GraphicsState().c_7603bc9());
		path.set_StrokeLineJoin(get_GraphicsState().c_587f69c7());
		path.set_StrokeMiterLimit(get_GraphicsState().get_MiterLimit());
		path.set_StrokeDashOffset(get_GraphicsState().get_DashOffset());
		// Each dash entry is divided by the thickness: a pattern of [3,1] at width 2 becomes
		// [1.5,0.5].
		path.set_StrokeDashArray(from p in get_GraphicsState().get_DashPattern()
		select p / path.get_StrokeThickness());
		path.set_Stroke(get_GraphicsState().c_52f36a03());
	}
}
