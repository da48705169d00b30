/// <summary>
/// The outline of a glyph: its figures from the glyph's origin on the baseline, y down, Size
/// units to the em.
/// </summary>
internal class c_o
{
	private readonly c_en geometry;

	private double size;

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

	public c_o c_d24ac227()
	{
		return new c_o(geometry.c_d24ac227(), size);
	}

	/// <summary>Transforms the outline's points by the matrix, in place (Size scales with it).</summary>
	public void c_65aaba64(c_b matrix)
	{
		size *= System.Math.Abs(matrix.M11);
		foreach (c_em figure in geometry.get_Figures())
		{
			figure.Transform(new ComponentPro.PdfInspector._VTransform(matrix));
		}
	}
}
