using System.Collections.Generic;
using ComponentPro.PdfInspector.LegacyProtectedStreamManager;

/// <summary>
/// The operands of a CFF DICT operator, in the order they were read (CffOperands): taken from the
/// front (c_c524a341) or, by NextInt, from the back.
/// </summary>
internal class c_dy
{
	private readonly List<object> operands = new List<object>();

	public int Count
	{
		get { return operands.Count; }
	}

	public void c_f48c32fe(object operand)
	{
		operands.Add(operand);
	}

	/// <summary>Takes the first operand.</summary>
	public object c_c524a341()
	{
		object first = operands[0];
		operands.RemoveAt(0);
		return first;
	}

	/// <summary>The first operand as an integer.</summary>
	public int c_77be93b0()
	{
		int value;
		c_cl.c_a54a047b(operands.Count == 0 ? null : operands[0], out value);
		return value;
	}

	/// <summary>The first operand as a real number.</summary>
	public double c_3a809538()
	{
		double value;
		c_cl.c_dbee26a7(operands.Count == 0 ? null : operands[0], out value);
		return value;
	}

	/// <summary>Takes the last operand as an integer (Private's size and offset come offset first).</summary>
	public int NextInt()
	{
		int value;
		c_cl.c_a54a047b(operands[operands.Count - 1], out value);
		operands.RemoveAt(operands.Count - 1);
		return value;
	}
}
