/// <summary>
/// Filter: a single name becomes an array of one name, so callers always walk an array.
/// </summary>
internal class c_xq : c_qx
{
	protected override object c_ab7efa77(System.Type type, c_ip manager, c_if value)
	{
		c_ia filters = new c_ia(manager);
		filters.Add(value);
		return filters;
	}

	protected override object c_f59ab738(System.Type type, c_ip manager, c_ia value)
	{
		return value;
	}
}
