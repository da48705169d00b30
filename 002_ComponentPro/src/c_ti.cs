using ComponentPro.Drawing;

/// <summary>
/// An element of a page's content. TransformMatrix maps the element's own space into its
/// parent's; ApplyTransformMatrix works out its bounds in the page's view space from the matrix
/// of all its parents.
/// </summary>
internal abstract class c_ti
{
	private c_b transformMatrix = c_b.Identity;

	private Rect boundingRect = Rect.Empty;

	public c_b get_TransformMatrix()
	{
		return transformMatrix;
	}

	public void set_TransformMatrix(c_b value)
	{
		transformMatrix = value;
	}

	public Rect get_BoundingRect()
	{
		return boundingRect;
	}

	protected void set_BoundingRect(Rect value)
	{
		boundingRect = value;
	}

	/// <summary>A copy that can be placed elsewhere without changing this element.</summary>
	public abstract c_ti c_d24ac227();

	/// <summary>Sets the bounds in the space of the given (parent) matrix.</summary>
	public virtual void ApplyTransformMatrix(c_b parentMatrix)
	{
		set_BoundingRect(c_hb.c_236212eb(new Rect(0, 0, 1, 1), transformMatrix * parentMatrix));
	}
}
