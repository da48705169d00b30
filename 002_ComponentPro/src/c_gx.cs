/// <summary>
/// Key pairing an integer Id with a c_kv Type; two keys are equal only when both parts match, and
/// the hash mixes both.
/// </summary>
internal class c_gx
{
	private int id;

	private c_kv type;

	public int Id
	{
		get { return id; }
		set { id = value; }
	}

	public c_kv Type
	{
		get { return type; }
		set { type = value; }
	}

	public override int GetHashCode()
	{
		int hash = 17;
		hash = hash * 23 + Id.GetHashCode();
		return hash * 23 + ((object)Type).GetHashCode();
	}

	public override bool Equals(object obj)
	{
		c_gx other = obj as c_gx;
		if (other == null)
		{
			return false;
		}
		if (Id == other.Id)
		{
			return Type == other.Type;
		}
		return false;
	}
}
