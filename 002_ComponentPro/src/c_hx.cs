/// <summary>
/// The text state of a content stream: spacing, scaling, leading, font and size, rendering mode,
/// rise, and the text and line matrices of the text object being shown.
/// </summary>
internal class c_hx
{
	/// <summary>
	/// Horizontal scaling is a percentage, so 100 means unscaled; the other values start at 0.
	/// </summary>
	private double charSpacing, wordSpacing, horizontalScaling = 100, leading, fontSize, rise;

	private c_se font;

	private c_hs renderingMode = c_hs.a;

	/// <summary>
	/// Both matrices start as identity. The line matrix holds the start of the current line, and
	/// the text matrix also moves as glyphs are shown.
	/// </summary>
	private c_b textMatrix = c_b.Identity, textLineMatrix = c_b.Identity;

	private bool isInTextMode;

	public c_hx()
	{
	}

	/// <summary>
	/// Every field is copied one by one, so later sets on either object leave the other's fields
	/// unchanged.
	/// </summary>
	public c_hx(c_hx other)
	{
		charSpacing = other.charSpacing;
		wordSpacing = other.wordSpacing;
		horizontalScaling = other.horizontalScaling;
		leading = other.leading;
		fontSize = other.fontSize;
		rise = other.rise;
		font = other.font;
		renderingMode = other.renderingMode;
		textMatrix = other.textMatrix;
		textLineMatrix = other.textLineMatrix;
		isInTextMode = other.isInTextMode;
	}

	public double get_CharSpacing() { return charSpacing; }

	public void set_CharSpacing(double value) { charSpacing = value; }

	public double get_WordSpacing() { return wordSpacing; }

	public void set_WordSpacing(double value) { wordSpacing = value; }

	public double get_HorizontalScaling() { return horizontalScaling; }

	public void set_HorizontalScaling(double value) { horizontalScaling = value; }

	public double get_Leading() { return leading; }

	public void set_Leading(double value) { leading = value; }

	public double get_FontSize() { return fontSize; }

	public void set_FontSize(double value) { fontSize = value; }

	public double get_Rise() { return rise; }

	public void set_Rise(double value) { rise = value; }

	public c_se get_Font() { return font; }

	public void set_Font(c_se value) { font = value; }

	public c_hs get_RenderingMode() { return renderingMode; }

	public void set_RenderingMode(c_hs value) { renderingMode = value; }

	public c_b get_TextMatrix() { return textMatrix; }

	public void set_TextMatrix(c_b value) { textMatrix = value; }

	public c_b get_TextLineMatrix() { return textLineMatrix; }

	public void set_TextLineMatrix(c_b value) { textLineMatrix = value; }

	public bool get_IsInTextMode() { return isInTextMode; }

	public void set_IsInTextMode(bool value) { isInTextMode = value; }
}
