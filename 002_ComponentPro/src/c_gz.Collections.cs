using System.Collections.Generic;

internal static partial class c_gz
{
	/// <summary>Every node of type T among the nodes and their descendants, depth first.</summary>
	public static IEnumerable<T> c_27718260<T>(IEnumerable<c_gw> nodes) where T : c_gw
	{
		DescendantIterator<T> iterator = new DescendantIterator<T>(-2);
		iterator.nodesSource = nodes;
		return iterator;
	}

	/// <summary>Adds every item of values to the list, in order.</summary>
	public static void c_a21b74b3<T>(this ICollection<T> list, IEnumerable<T> values)
	{
		foreach (T value in values)
		{
			list.Add(value);
		}
	}
}
