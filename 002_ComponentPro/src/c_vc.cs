/// <summary>
/// Name: a name stays itself; a string is read as the name it spells.
/// </summary>
internal class c_vc : c_qx
{
	protected override object c_91ab9007(System.Type type, c_ip manager, c_ih value)
	{
		return new c_if(manager, value.ToString());
	}
}
