/// <summary>
/// How a described property is stored in the file (the State of c_hg / c_hh).
/// </summary>
internal enum c_hi
{
	/// <summary>As the value comes (default).</summary>
	a,
	/// <summary>Always written as an indirect reference (Pages, Parent, Dests).</summary>
	b,
	/// <summary>Always written as a direct object.</summary>
	c,
	/// <summary>An array whose items are indirect references (Kids).</summary>
	d
}
