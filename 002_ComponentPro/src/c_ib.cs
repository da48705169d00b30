/// <summary>
/// A PDF boolean.
/// </summary>
internal class c_ib : c_fa
{
	private bool value;

	public c_ib(c_ip contentManager) : base(contentManager)
	{
	}

	public c_ib(c_ip contentManager, bool value) : base(contentManager)
	{
		this.value = value;
		set_IsLoaded(true);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public bool get_Value()
	{
		return value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void set_Value(bool value)
	{
		this.value = value;
	}

	public override void c_19c1ef09(c_sj obj)
	{
		c_ib source = obj.get_Value() as c_ib;
		if (source != null)
		{
			value = source.value;
		}
		base.c_19c1ef09(obj);
		set_IsLoaded(true);
	}

	public override string ToString()
	{
		return value ? "true" : "false";
	}
}
