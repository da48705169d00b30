/*
 * Converter handing c_id values to c_ro.c_f2658495 with the content manager.
 */
using System;

class c_yc : c_vb
{
	protected override object c_8b38aca0(Type type, c_ip contentManager, c_id value)
	{
		return c_ro.c_f2658495(contentManager, value);
	}
}
