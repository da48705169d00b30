/*
 * Exposes the keys of a PDF extended graphics state dictionary (LW, LC, LJ, ML, D, RI, OP, op,
 * OPM, Font, CA, ca, AIS) as typed properties. The constructor creates one holder per key. Every
 * property getter and setter forwards to that holder, reading through c_68a4ba03 and writing
 * through c_68a4bc57. The holders are read-only fields assigned only in the constructor, so each
 * property always talks to the same holder.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

[c_hf]
internal class c_sb : c_fa
{
	/// <summary>
	/// Key strings must match the PDF keys exactly, case included: OP/op and CA/ca are separate
	/// entries, for stroking and for non-stroking operations. The four c_ig entries (LW, ML, CA,
	/// ca) are registered through c_c97d065a with the real-number converter from c_hk; every other
	/// entry goes through c_3b47f1bf without a converter.
	/// </summary>
	public c_sb(c_ip context) : base(context)
	{
		this.lineWidth = this.c_c97d065a<c_ig>(new c_hh
		{
			Name = "LW"
		}, c_hk.get_PdfRealConverter());
		this.lineCap = this.c_3b47f1bf<c_ie>(new c_hh
		{
			Name = "LC"
		});
		this.lineJoin = this.c_3b47f1bf<c_ie>(new c_hh
		{
			Name = "LJ"
		});
		this.miterLimit = this.c_c97d065a<c_ig>(new c_hh
		{
			Name = "ML"
		}, c_hk.get_PdfRealConverter());
		this.dashPattern = this.c_3b47f1bf<c_ia>(new c_hh
		{
			Name = "D"
		});
		this.renderingIntent = this.c_3b47f1bf<c_if>(new c_hh
		{
			Name = "RI"
		});
		this.overprintAll = this.c_3b47f1bf<c_ib>(new c_hh
		{
			Name = "OP"
		});
		this.overprint = this.c_3b47f1bf<c_ib>(new c_hh
		{
			Name = "op"
		});
		this.overprintMode = this.c_3b47f1bf<c_ie>(new c_hh
		{
			Name = "OPM"
		});
		this.font = this.c_3b47f1bf<c_ia>(new c_hh
		{
			Name = "Font"
		});
		// CA holds the stroking constant alpha and ca the non-stroking one; both are real numbers,
		// which is why they take the real converter.
		this.strokeAlpha = this.c_c97d065a<c_ig>(new c_hh
		{
			Name = "CA"
		}, c_hk.get_PdfRealConverter());
		this.alpha = this.c_c97d065a<c_ig>(new c_hh
		{
			Name = "ca"
		}, c_hk.get_PdfRealConverter());
		this.alphaSource = this.c_3b47f1bf<c_ib>(new c_hh
		{
			Name = "AIS"
		});
	}

	/// <summary>
	/// Only this property carries c_188 with false; every other property in the class passes true.
	/// </summary>
	[c_188(false)]
	public c_ig LineWidth
	{
		get
		{
			return this.lineWidth.c_68a4ba03();
		}
		set
		{
			this.lineWidth.c_68a4bc57(value);
		}
	}

	[c_188(true)]
	public c_ie LineCap
	{
		get
		{
			return this.lineCap.c_68a4ba03();
		}
		set
		{
			this.lineCap.c_68a4bc57(value);
		}
	}

	[c_188(true)]
	public c_ie LineJoin
	{
		get
		{
			return this.lineJoin.c_68a4ba03();
		}
		set
		{
			this.lineJoin.c_68a4bc57(value);
		}
	}

	[c_188(true)]
	public c_ig MitterLimit
	{
		get
		{
			return this.miterLimit.c_68a4ba03();
		}
		set
		{
			this.miterLimit.c_68a4bc57(value);
		}
	}

	[c_188(true)]
	public c_ia DashPattern
	{
		get
		{
			return this.dashPattern.c_68a4ba03();
		}
		set
		{
			this.dashPattern.c_68a4bc57(value);
		}
	}

	[c_188(true)]
	public c_if RenderingIndent
	{
		get
		{
			return this.renderingIntent.c_68a4ba03();
		}
		set
		{
			this.renderingIntent.c_68a4bc57(value);
		}
	}

	[c_188(true)]
	public c_ib OverprintAll
	{
		get
		{
			return this.overprintAll.c_68a4ba03();
		}
		set
		{
			this.overprintAll.c_68a4bc57(value);
		}
	}

	[c_188(true)]
	public c_ib Overprint
	{
		get
		{
			return this.overprint.c_68a4ba03();
		}
		set
		{
			this.overprint.c_68a4bc57(value);
		}
	}

	[c_188(true)]
	public c_ie OverprintMode
	{
		get
		{
			return this.overprintMode.c_68a4ba03();
		}
		set
		{
			this.overprintMode.c_68a4bc57(value);
		}
	}

	[c_188(true)]
	public c_ia Font
	{
		get
		{
			return this.font.c_68a4ba03();
		}
		set
		{
			this.font.c_68a4bc57(value);
		}
	}

	[c_188(true)]
	public c_ig StrokeAlphaConstant
	{
		get
		{
			return this.strokeAlpha.c_68a4ba03();
		}
		set
		{
			this.strokeAlpha.c_68a4bc57(value);
		}
	}

	[c_188(true)]
	public c_ig AlphaConstant
	{
		get
		{
			return this.alpha.c_68a4ba03();
		}
		set
		{
			this.alpha.c_68a4bc57(value);
		}
	}

	[c_188(true)]
	public c_ib AlphaSource
	{
		get
		{
			return this.alphaSource.c_68a4ba03();
		}
		set
		{
			this.alphaSource.c_68a4bc57(value);
		}
	}

	/// <summary>
	/// Each holder below is created once in the constructor and reused for every get and set of its
	/// property.
	/// </summary>
	private readonly c_hd<c_ig> lineWidth;

	private readonly c_hd<c_ie> lineCap;

	private readonly c_hd<c_ie> lineJoin;

	private readonly c_hd<c_ig> miterLimit;

	private readonly c_hd<c_ia> dashPattern;

	private readonly c_hd<c_if> renderingIntent;

	private readonly c_hd<c_ib> overprintAll;

	private readonly c_hd<c_ib> overprint;

	private readonly c_hd<c_ie> overprintMode;

	private readonly c_hd<c_ia> font;

	private readonly c_hd<c_ig> strokeAlpha;

	private readonly c_hd<c_ig> alpha;

	private readonly c_hd<c_ib> alphaSource;
}
