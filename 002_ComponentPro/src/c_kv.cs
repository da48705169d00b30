/// <summary>
/// Kinds of image resource key (c_gx).
/// </summary>
internal enum c_kv
{
	/// <summary>An image XObject of the file, decoded when first asked for.</summary>
	a,
	/// <summary>An image already decoded and registered.</summary>
	b
}
