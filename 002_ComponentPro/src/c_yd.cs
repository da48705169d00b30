/*
 * Converter handing c_id values to c_rw.c_70d76b2c with the content manager.
 */
using System;

class c_yd : c_vb
{
	protected override object c_8b38aca0(Type type, c_ip contentManager, c_id value)
	{
		return c_rw.c_70d76b2c(contentManager, value);
	}
}
