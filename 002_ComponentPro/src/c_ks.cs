using System.Collections.Generic;

/// <summary>
/// The content of a page or group: its elements in painting order.
/// </summary>
internal class c_ks : List<c_ti>
{
	public void c_feeb8e1d(c_ti element)
	{
		Add(element);
	}

	public void ApplyTransformMatrix(c_b matrix)
	{
		foreach (c_ti element in this)
		{
			element.ApplyTransformMatrix(matrix);
		}
	}
}
