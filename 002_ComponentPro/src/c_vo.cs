/*
 * Converter that wraps either kind of input in a new c_rx bound to the content manager, loading it
 * through c_f584e021 or c_19c1ef09.
 */
using System;

class c_vo : c_qx
{
	protected override object c_7af434ba(Type type, c_ip contentManager, c_ic value)
	{
		c_rx result = new c_rx(contentManager);
		result.c_f584e021(value);
		return result;
	}

	protected override object c_f59ab738(Type type, c_ip contentManager, c_ia value)
	{
		c_rx result = new c_rx(contentManager);
		result.c_19c1ef09(value);
		return result;
	}
}
