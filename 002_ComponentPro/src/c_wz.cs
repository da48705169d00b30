using ComponentPro.Drawing;

/// <summary>
/// A group of elements: a form XObject, a clipping region, or the page itself. Its content is
/// drawn through its matrix and clipped to Clip (when set).
/// </summary>
internal class c_wz : c_gw
{
	public override LayoutElementType Type
	{
		get { return LayoutElementType.Canvas; }
	}

	private c_en clip;

	private c_ks content = new c_ks();

	public c_en get_Clip()
	{
		return clip;
	}

	public void set_Clip(c_en value)
	{
		clip = value;
	}

	public c_ks get_Content()
	{
		return content;
	}

	public void set_Content(c_ks value)
	{
		content = value;
	}

	public override bool get_HasChildren()
	{
		return content.Count > 0;
	}

	public override System.Collections.Generic.IEnumerable<c_gw> get_Children()
	{
		return System.Linq.Enumerable.OfType<c_gw>(content);
	}

	public override c_ti c_d24ac227()
	{
		c_wz copy = new c_wz();
		copy.set_TransformMatrix(get_TransformMatrix());
		copy.clip = clip == null ? null : clip.c_d24ac227();
		foreach (c_ti element in content)
		{
			copy.content.Add(element.c_d24ac227());
		}
		return copy;
	}

	public override void ApplyTransformMatrix(c_b parentMatrix)
	{
		c_b matrix = get_TransformMatrix() * parentMatrix;
		Rect bounds = Rect.Empty;
		foreach (c_ti element in content)
		{
			element.ApplyTransformMatrix(matrix);
			if (!element.get_BoundingRect().IsEmpty)
			{
				if (bounds.IsEmpty)
				{
					bounds = element.get_BoundingRect();
				}
				else
				{
					bounds.Union(element.get_BoundingRect());
				}
			}
		}
		set_BoundingRect(bounds);
	}
}
