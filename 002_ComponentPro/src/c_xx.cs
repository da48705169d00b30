/// <summary>
/// XObject: the stream's Subtype gives an image (c_ym) or a form (c_yl). The object keeps the
/// reference, so its data is read later through the content manager.
/// </summary>
internal class c_xx : c_vb
{
	protected override object c_bbc02b88(System.Type type, c_ip manager, c_hz reference)
	{
		c_fa existing;
		if (manager.c_15a474bb(reference, out existing) && existing is c_wp)
		{
			return existing;
		}
		c_sj entry = manager.c_d5123d2b(reference);
		c_wp result = entry == null ? null : c_7af434ba(type, manager, entry.get_Value() as c_ic) as c_wp;
		if (result != null)
		{
			result.set_Reference(reference);
			manager.c_dbcf1614(reference, result);
		}
		return result;
	}

	protected override object c_7af434ba(System.Type type, c_ip manager, c_ic value)
	{
		if (value == null)
		{
			return null;
		}
		c_if subtype = value.get_Dictionary().c_d94be03d<c_if>("Subtype");
		c_wp result;
		if (subtype != null && subtype.get_Value() == "Image")
		{
			result = new c_ym(manager);
		}
		else if (subtype != null && subtype.get_Value() == "Form")
		{
			result = new c_yl(manager);
		}
		else
		{
			return null;
		}
		result.c_19c1ef09(value);
		return result;
	}
}
