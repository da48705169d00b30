/// <summary>
/// One entry of a cross-reference stream: its kind and its two other fields.
/// </summary>
internal class c_hy
{
	private c_fb type;

	private long field2;

	private long field3;

	[System.Runtime.CompilerServices.SpecialName]
	public c_fb get_Type()
	{
		return type;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void set_Type(c_fb value)
	{
		type = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public long get_Field2()
	{
		return field2;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void set_Field2(long value)
	{
		field2 = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public long get_Field3()
	{
		return field3;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void set_Field3(long value)
	{
		field3 = value;
	}
}
