using System.Collections.Generic;

/// <summary>
/// The cross-reference table: where each object stands in the file. Sections are added newest
/// first, so an entry already present is kept.
/// </summary>
internal class c_ho
{
	private readonly Dictionary<int, long> offsets = new Dictionary<int, long>();

	private readonly HashSet<int> known = new HashSet<int>();

	public void c_5c5b3d4e(int objectNumber, long offset, int generation, bool inUse)
	{
		if (!known.Add(objectNumber))
		{
			return;
		}
		if (inUse)
		{
			offsets[objectNumber] = offset;
		}
	}

	/// <summary>The offset of the referenced object, -1 when it is free or unknown.</summary>
	public long c_a14cd94b(c_hz reference)
	{
		long offset;
		return offsets.TryGetValue(reference.get_ObjectNumber(), out offset) ? offset : -1;
	}
}
