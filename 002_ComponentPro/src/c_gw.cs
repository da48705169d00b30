using System.Collections.Generic;

/// <summary>
/// A node of a page's content tree: every element a page holds (text runs, paths, images and
/// the groups that nest them). Groups have children.
/// </summary>
internal abstract class c_gw : c_ti
{
	/// <summary>Which kind of element this is, as the viewer's renderer tells them apart.</summary>
	public abstract LayoutElementType Type { get; }

	public virtual bool get_HasChildren()
	{
		return false;
	}

	public virtual IEnumerable<c_gw> get_Children()
	{
		yield break;
	}
}

/// <summary>The kinds of content element: groups (which also carry clipping paths), paths, images, text runs.</summary>
internal enum LayoutElementType
{
	Canvas,
	Path,
	Image,
	ClipPath,
	Text
}
