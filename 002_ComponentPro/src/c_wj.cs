/*
 * Extends c_rq with a single Subtype name entry, registered in the constructor and read and
 * written through its holder.
 */
using System.Runtime.CompilerServices;
using c_27;
using c_b;
using ComponentPro.Pdf;

internal class c_wj : c_rq
{
	public c_wj(c_ip context) : base(context)
	{
		this.subtype = this.c_3b47f1bf<c_if>(new c_hh
		{
			Name = "Subtype"
		});
	}

	[c_188(true)]
	public c_if Subtype
	{
		get
		{
			return this.subtype.c_68a4ba03();
		}
		set
		{
			this.subtype.c_68a4bc57(value);
		}
	}

	private readonly c_hd<c_if> subtype;
}
