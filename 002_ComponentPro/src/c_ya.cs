/*
 * Converter that builds an object from a dictionary through c_rp.c_5df8f0e0.
 */
using System;

internal class c_ya : c_vb
{
	protected override object c_8b38aca0 (Type type, c_ip context, c_id dictionary)
	{
		return c_rp.c_5df8f0e0 (context, dictionary);
	}
}
