/// <summary>
/// A PDF name (/Name); the value is the name without its slash.
/// </summary>
internal class c_if : c_fa
{
	private string value;

	public c_if(c_ip contentManager) : base(contentManager)
	{
	}

	public c_if(c_ip contentManager, string value) : base(contentManager)
	{
		this.value = value;
		set_IsLoaded(true);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public string get_Value()
	{
		return value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void set_Value(string value)
	{
		this.value = value;
	}

	public override void c_19c1ef09(c_sj obj)
	{
		c_if source = obj.get_Value() as c_if;
		if (source != null)
		{
			value = source.value;
		}
		base.c_19c1ef09(obj);
		set_IsLoaded(true);
	}

	public override string ToString()
	{
		return value;
	}
}
