/// <summary>
/// String: a string stays itself; a name is taken as a string of its characters.
/// </summary>
internal class c_vd : c_qx
{
	protected override object c_ab7efa77(System.Type type, c_ip manager, c_if value)
	{
		return new c_ih(manager, System.Text.Encoding.GetEncoding(28591).GetBytes(value.get_Value() ?? string.Empty));
	}
}
