using ComponentPro.Drawing;

/// <summary>
/// A glyph shown on the page: its character code and text, the font state it was shown with,
/// its width (in units of the font size) and the matrix that maps its box (0..Width across,
/// 0..1 down from the top of the em) onto the page.
/// </summary>
internal class c_tj
{
	public c_kp CharId { get; set; }

	public ushort GlyphId { get; set; }

	public string ToUnicode { get; set; }

	public double AdvancedWidth { get; set; }

	public double Width { get; set; }

	public c_o Outlines { get; set; }

	public int FontId { get; set; }

	public double FontSize { get; set; }

	public double CharSpacing { get; set; }

	public double WordSpacing { get; set; }

	public double Rise { get; set; }

	public double HorizontalScaling { get; set; }

	public double Ascent { get; set; }

	public c_ff Fill { get; set; }

	public c_ff Stroke { get; set; }

	public bool IsFilled { get; set; }

	public bool IsStroked { get; set; }

	public double StrokeThickness { get; set; }

	public c_b TransformMatrix { get; set; }

	/// <summary>The glyph's box in the page's view space, set by ApplyTransformMatrix.</summary>
	public Rect BoundingRect { get; set; }

	/// <summary>Word spacing applies to the single-byte code 32 only.</summary>
	public bool IsSpace
	{
		get { return CharId != null && CharId.Bytes.Length == 1 && CharId.Bytes[0] == 32; }
	}

	public void ApplyTransformMatrix(c_b parentMatrix)
	{
		BoundingRect = c_hb.c_236212eb(new Rect(0, 0, Width, 1), TransformMatrix * parentMatrix);
	}

	public c_tj c_d24ac227()
	{
		return (c_tj)MemberwiseClone();
	}
}
