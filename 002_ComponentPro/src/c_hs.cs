/// <summary>
/// Text rendering modes (Tr 0..7): a fill, b stroke, c fill and stroke, d invisible, e fill and
/// clip, f stroke and clip, g fill, stroke and clip, h clip.
/// </summary>
internal enum c_hs
{
	a,
	b,
	c,
	d,
	e,
	f,
	g,
	h
}
