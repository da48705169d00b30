/// <summary>
/// An explicit destination: [page /XYZ left top zoom], [page /Fit], [page /FitH top],
/// [page /FitV left], [page /FitR left bottom right top], and the /FitB forms.
/// </summary>
internal class c_sg : c_fa
{
	private c_wo page;

	private c_ku type;

	private double? left, right, top, bottom, zoom;

	public c_sg(c_ip contentManager) : base(contentManager)
	{
	}

	public c_wo Page { get { return page; } }

	public c_ku Type { get { return type; } }

	public double? Left { get { return left; } }

	public double? Right { get { return right; } }

	public double? Top { get { return top; } }

	public double? Bottom { get { return bottom; } }

	public double? Zoom { get { return zoom; } }

	public void c_19c1ef09(c_ia array)
	{
		// The loop does not stop at a match, so the last page whose reference matches is taken.
		// With no match, page stays null.
		c_hz pageReference = array.get_Count() > 0 ? array[0] as c_hz : null;
		if (pageReference != null)
		{
			foreach (c_wo candidate in get_ContentManager().c_22b503b3())
			{
				if (candidate.get_Reference() == pageReference)
				{
					page = candidate;
				}
			}
		}
		c_if kind = array.get_Count() > 1 ? array[1] as c_if : null;
		// A missing second element, one that is not a name, or an unknown type name is read as
		// XYZ.
		string name = kind == null ? "XYZ" : kind.get_Value();
		if (!System.Enum.TryParse(name, out type))
		{
			type = c_ku.XYZ;
		}
		// Fit and FitB take no parameters, so every value stays null.
		switch (type)
		{
			case c_ku.XYZ:
				// A parameter that is absent or not a number becomes null.
				left = Number(array, 2);
				top = Number(array, 3);
				zoom = Number(array, 4);
				break;
			case c_ku.FitH:
			case c_ku.FitBH:
				top = Number(array, 2);
				break;
			case c_ku.FitV:
			case c_ku.FitBV:
				left = Number(array, 2);
				break;
			case c_ku.FitR:
				left = Number(array, 2);
				bottom = Number(array, 3);
				right = Number(array, 4);
				top = Number(array, 5);
				break;
		}
		set_IsLoaded(true);
	}

	private static double? Number(c_ia array, int index)
	{
		double value;
		if (index < array.get_Count() && array.c_ed085ef9(index, out value))
		{
			return value;
		}
		return null;
	}
}
