/// <summary>
/// A PDF integer.
/// </summary>
internal class c_ie : c_fa
{
	private int value;

	public c_ie(c_ip contentManager) : base(contentManager)
	{
	}

	public c_ie(c_ip contentManager, int value) : base(contentManager)
	{
		this.value = value;
		set_IsLoaded(true);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int get_Value()
	{
		return value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void set_Value(int value)
	{
		this.value = value;
	}

	public override void c_19c1ef09(c_sj obj)
	{
		c_ie source = obj.get_Value() as c_ie;
		if (source != null)
		{
			value = source.value;
		}
		base.c_19c1ef09(obj);
		set_IsLoaded(true);
	}

	public override string ToString()
	{
		return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
}
