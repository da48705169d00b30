/*
 * Converter building results with c_qu.c_69b345b1 from a c_if's Value or from a c_ia directly.
 */
using System;

class c_ye : c_vb
{
	protected override object c_ab7efa77(Type type, c_ip contentManager, c_if value)
	{
		return c_qu.c_69b345b1(contentManager, value.get_Value());
	}

	protected override object c_f59ab738(Type type, c_ip contentManager, c_ia value)
	{
		return c_qu.c_69b345b1(contentManager, value);
	}
}
