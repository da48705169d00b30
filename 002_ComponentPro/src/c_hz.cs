/// <summary>
/// An indirect reference "n g R": object and generation number. Two references to the same
/// object are equal.
/// </summary>
internal class c_hz
{
	private int objectNumber;

	private int generationNumber;

	public c_hz()
	{
	}

	public c_hz(int objectNumber, int generationNumber)
	{
		this.objectNumber = objectNumber;
		this.generationNumber = generationNumber;
	}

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

	public override bool Equals(object obj)
	{
		c_hz other = obj as c_hz;
		return (object)other != null && other.objectNumber == objectNumber && other.generationNumber == generationNumber;
	}

	public override int GetHashCode()
	{
		return objectNumber * 31 + generationNumber;
	}

	public static bool operator ==(c_hz left, c_hz right)
	{
		if ((object)left == null)
		{
			return (object)right == null;
		}
		return left.Equals(right);
	}

	public static bool operator !=(c_hz left, c_hz right)
	{
		return !(left == right);
	}

	public override string ToString()
	{
		return objectNumber + " " + generationNumber + " R";
	}
}
