using System.Collections.Generic;

/// <summary>
/// A node of a page's content tree: every element a page holds (text runs, paths, images and
/// the groups that nest them). Groups have children.
/// </summary>
internal abstract class c_gw : c_ti
{
	public virtual bool get_HasChildren()
	{
		return false;
	}

	public virtual IEnumerable<c_gw> get_Children()
	{
		yield break;
	}
}
