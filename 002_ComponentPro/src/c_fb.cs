/// <summary>
/// Kinds of entry of a cross-reference stream (the first field).
/// </summary>
internal enum c_fb
{
	/// <summary>A free object.</summary>
	a,
	/// <summary>An object at a byte offset (second field).</summary>
	b,
	/// <summary>An object inside an object stream (second field: its number, third: index).</summary>
	c
}
