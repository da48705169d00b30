/// <summary>
/// Lookup table of an Indexed colour space: a byte string or a stream.
/// </summary>
internal class c_xt : c_vb
{
	protected override object c_7af434ba(System.Type type, c_ip manager, c_ic value)
	{
		c_qs lookup = new c_qs(manager);
		lookup.c_19c1ef09(value);
		return lookup;
	}

	protected override object c_91ab9007(System.Type type, c_ip manager, c_ih value)
	{
		c_qs lookup = new c_qs(manager);
		lookup.c_19c1ef09(value);
		return lookup;
	}
}
