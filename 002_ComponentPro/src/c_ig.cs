/// <summary>
/// A PDF real number.
/// </summary>
internal class c_ig : c_fa
{
	private double value;

	public c_ig(c_ip contentManager) : base(contentManager)
	{
	}

	public c_ig(c_ip contentManager, double value) : base(contentManager)
	{
		this.value = value;
		set_IsLoaded(true);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public double get_Value()
	{
		return value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void set_Value(double value)
	{
		this.value = value;
	}

	public override void c_19c1ef09(c_sj obj)
	{
		c_ig source = obj.get_Value() as c_ig;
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
