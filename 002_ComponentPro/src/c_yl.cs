using ComponentPro.Drawing;

/// <summary>
/// A form XObject: a content stream with its own resources, matrix and bounding box.
/// </summary>
[c_hf(TypeName = "XObject", SubtypeProperty = "Subtype", SubtypeValue = "Form")]
internal class c_yl : c_wp
{
	private readonly c_he<c_ia> bbox;

	private readonly c_he<c_ia> matrix;

	private readonly c_he<c_sh> resources;

	public c_yl(c_ip contentManager) : base(contentManager)
	{
		bbox = this.c_289ccf4d<c_ia>(new c_hh("BBox", true));
		matrix = this.c_289ccf4d<c_ia>(new c_hh("Matrix"));
		resources = this.c_77d66aad<c_sh>(new c_hh("Resources"), c_hk.get_PdfDictionaryToPdfObjectConverter());
	}

	/// <summary>The form matrix; the identity when the form has none.</summary>
	public c_ia get_Matrix()
	{
		return matrix.c_68a4ba03() ?? new c_ia(get_ContentManager(), 1, 0, 0, 1, 0, 0);
	}

	public c_sh get_Resources()
	{
		return resources.c_68a4ba03();
	}

	/// <summary>The area the form's content is clipped to: its bounding box.</summary>
	public Rect get_Clip()
	{
		c_ia box = bbox.c_68a4ba03();
		return box == null ? Rect.Empty : box.c_6a8144d3();
	}
}
