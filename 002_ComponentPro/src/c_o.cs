/// <summary>
/// The outline of a glyph: its figures from the glyph's origin on the baseline, y down, Size
/// units to the em.
/// </summary>
internal class c_o
{
	private readonly c_en geometry;

	private readonly double size;

	public c_o(c_en geometry, double size)
	{
		this.geometry = geometry;
		this.size = size;
	}

	public double Size
	{
		get { return size; }
	}

	public c_en Geometry
	{
		get { return geometry; }
	}
}
