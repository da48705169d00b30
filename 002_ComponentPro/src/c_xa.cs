using System.Collections.Generic;

/// <summary>
/// A run of text shown by one text operator: its glyphs, each with its own matrix.
/// </summary>
internal class c_xa : c_gw
{
	public override LayoutElementType Type
	{
		get { return LayoutElementType.Text; }
	}

	private readonly List<c_tj> glyphs = new List<c_tj>();

	public List<c_tj> get_Glyphs()
	{
		return glyphs;
	}

	public override c_ti c_d24ac227()
	{
		c_xa copy = new c_xa();
		copy.set_TransformMatrix(get_TransformMatrix());
		foreach (c_tj glyph in glyphs)
		{
			copy.glyphs.Add(glyph.c_d24ac227());
		}
		return copy;
	}

	public override void ApplyTransformMatrix(c_b parentMatrix)
	{
		c_b matrix = get_TransformMatrix() * parentMatrix;
		ComponentPro.Drawing.Rect bounds = ComponentPro.Drawing.Rect.Empty;
		foreach (c_tj glyph in glyphs)
		{
			glyph.ApplyTransformMatrix(matrix);
			if (bounds.IsEmpty)
			{
				bounds = glyph.BoundingRect;
			}
			else
			{
				bounds.Union(glyph.BoundingRect);
			}
		}
		set_BoundingRect(bounds);
	}
}
