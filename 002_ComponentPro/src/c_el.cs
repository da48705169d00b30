/// <summary>
/// Fill rules: a even-odd (f*, B*, W*), b non-zero winding (f, B, W).
/// </summary>
internal enum c_el
{
	a,
	b
}
