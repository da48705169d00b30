/// <summary>
/// Identity is the pair of Id and Type. Two instances with the same Id but different Type are not
/// equal.
/// </summary>
internal class c_gx
{
	private int id;

	private c_kv type;

	[System.Runtime.CompilerServices.SpecialName]
	public int get_Id()
	{
		return id;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void set_Id(int value)
	{
		id = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_kv get_Type()
	{
		return type;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void set_Type(c_kv value)
	{
		type = value;
	}

	/// <summary>
	/// Hashes the same two fields that Equals compares, so equal instances always hash alike.
	/// </summary>
	public override int GetHashCode()
	{
		int hash = 17;
		hash = hash * 23 + get_Id().GetHashCode();
		return hash * 23 + ((object)get_Type()).GetHashCode();
	}

	public override bool Equals(object obj)
	{
		c_gx other = obj as c_gx;
		if (other == null)
		{
			return false;
		}
		if (get_Id() == other.get_Id())
		{
			return get_Type() == other.get_Type();
		}
		return false;
	}
}
