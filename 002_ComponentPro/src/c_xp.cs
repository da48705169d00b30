/// <summary>
/// DecodeParms: one dictionary, or an array of them (one per filter); null entries stay null.
/// </summary>
internal class c_xp : c_qx
{
	protected override object c_f59ab738(System.Type type, c_ip manager, c_ia value)
	{
		return value;
	}

	protected override object c_8b38aca0(System.Type type, c_ip manager, c_id value)
	{
		return value;
	}
}
