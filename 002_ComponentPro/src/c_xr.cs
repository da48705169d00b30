/// <summary>
/// Font: the dictionary's Subtype chooses the font class (c_se.c_b4ef2d88).
/// </summary>
internal class c_xr : c_vb
{
	protected override object c_8b38aca0(System.Type type, c_ip manager, c_id value)
	{
		return c_se.c_b4ef2d88(manager, value);
	}
}
