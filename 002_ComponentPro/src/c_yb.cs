/*
 * Converter that turns a name into a new, empty c_vn for the context.
 */
using System;

internal class c_yb : c_vb
{
	protected override object c_ab7efa77 (Type type, c_ip context, c_if name)
	{
		return new c_vn (context);
	}
}
