/// <summary>
/// An indirect object read from the file: "n g obj value endobj".
/// </summary>
internal class c_sj
{
	private int objectNumber;

	private int generationNumber;

	private object value;

	[System.Runtime.CompilerServices.SpecialName]
	public int get_ObjectNumber()
	{
		return objectNumber;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void set_ObjectNumber(int value)
	{
		objectNumber = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int get_GenerationNumber()
	{
		return generationNumber;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void set_GenerationNumber(int value)
	{
		generationNumber = value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public object get_Value()
	{
		return value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void set_Value(object value)
	{
		this.value = value;
	}

	/// <summary>
	/// The /Type of the object's dictionary (or of its stream's dictionary), null when it has none.
	/// </summary>
	public c_if c_3c302d08()
	{
		c_id dictionary = value as c_id;
		if (dictionary == null && value is c_ic)
		{
			dictionary = ((c_ic)value).get_Dictionary();
		}
		if (dictionary == null)
		{
			return null;
		}
		return dictionary.c_d94be03d<c_if>("Type");
	}
}
