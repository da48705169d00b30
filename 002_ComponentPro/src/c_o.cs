/// <summary>
/// The outline of a glyph: its figures in glyph space (one unit is the font size).
/// </summary>
internal class c_o
{
	private readonly c_en geometry;

	public c_o(c_en geometry)
	{
		this.geometry = geometry;
	}

	public c_en Geometry
	{
		get { return geometry; }
	}
}
