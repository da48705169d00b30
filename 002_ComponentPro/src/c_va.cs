/// <summary>
/// ToUnicode: a CMap stream becomes a c_vw that keeps its reference (its data is read through
/// it); a name (Identity-H) gives none.
/// </summary>
internal class c_va : c_vb
{
	protected override object c_bbc02b88(System.Type type, c_ip manager, c_hz reference)
	{
		c_vw cmap = base.c_bbc02b88(type, manager, reference) as c_vw;
		if (cmap != null)
		{
			cmap.set_Reference(reference);
		}
		return cmap;
	}

	protected override object c_7af434ba(System.Type type, c_ip manager, c_ic value)
	{
		c_vw cmap = new c_vw(manager);
		cmap.c_19c1ef09(value);
		return cmap;
	}

	protected override object c_ab7efa77(System.Type type, c_ip manager, c_if value)
	{
		return null;
	}
}
