/*
 * Maps single-byte character codes to glyph names for a PDF font encoding. The encoding comes
 * either from a bare encoding name or from a dictionary with BaseEncoding and Differences entries.
 * The glyph-name table is built lazily on first lookup: it starts from the BaseEncoding's named
 * table (or the standard one) and is then overwritten by the Differences array.
 */
using System.Collections.Generic;

internal class c_sd : c_fa, c_ht
{
	public c_sd(c_ip context) : base(context)
	{
		this.baseEncoding = this.c_3b47f1bf<c_if>(new c_hh
		{
			Name = "BaseEncoding"
		});
		this.differences = this.c_289ccf4d<c_ia>(new c_hh
		{
			Name = "Differences"
		});
	}

	public c_iw NamedEncoding
	{
		get
		{
			return this.namedEncoding;
		}
	}

	[c_188(true)]
	public c_if BaseEncoding
	{
		get
		{
			return this.baseEncoding.c_68a4ba03();
		}
		set
		{
			this.baseEncoding.c_68a4bc57(value);
		}
	}

	[c_188(true)]
	public c_ia Differences
	{
		get
		{
			return this.differences.c_68a4ba03();
		}
		set
		{
			this.differences.c_68a4bc57(value);
		}
	}

	/// <summary>
	/// Indexes the table directly by the byte value, so the table must have an entry for that code.
	/// </summary>
	public string c_ad5a03b3(byte code)
	{
		this.EnsureGlyphNames();
		return this.glyphNames[(int)code];
	}

	/// <summary>
	/// This is an iterator, so EnsureGlyphNames runs on first enumeration, not when the method is
	/// called. A null input yields nothing.
	/// </summary>
	public IEnumerable<c_e<char, c_kp>> c_d1a694d0(byte[] bytes)
	{
		if (bytes == null)
		{
			yield break;
		}
		this.EnsureGlyphNames();
		foreach (byte code in bytes)
		{
			yield return new c_e<char, c_kp>(c_iv.c_69ae23d3(this.glyphNames[(int)code]), new c_kp(code));
		}
	}

	/// <summary>
	/// Covers an Encoding given only as a name: the table comes straight from that named encoding
	/// and IsLoaded is set.
	/// </summary>
	public void c_19c1ef09(c_if name)
	{
		this.namedEncoding = c_iw.c_51c52d7f(name.get_Value());
		this.glyphNames = this.namedEncoding.c_727903b3();
		set_IsLoaded(true);
	}

	public override void c_19c1ef09(c_sj source)
	{
		c_if name = source.get_Value() as c_if;
		if (name != null)
		{
			this.c_19c1ef09(name);
		}
		base.c_19c1ef09(source);
	}

	/// <summary>
	/// Differences is read left to right: an integer sets the current code, and each name fills
	/// that code and then advances it. For example, [32 /space /a] sets code 32 to "space" and code
	/// 33 to "a". Names past code 255 are dropped, but the code still counts up.
	/// </summary>
	private void ApplyDifferences()
	{
		if (this.Differences == null)
		{
			return;
		}
		int code = 0;
		for (int j = 0; j < this.Differences.get_Count(); j++)
		{
			object item = this.Differences[j];
			if (item is c_ie)
			{
				code = (byte)((c_ie)item).get_Value();
			}
			else if (item is c_if)
			{
				if (code < 256)
				{
					c_if glyphName = (c_if)item;
					this.glyphNames[code] = glyphName.get_Value();
				}
				code++;
			}
		}
		this.differencesApplied = true;
	}

	/// <summary>
	/// If BaseEncoding is absent, a table already loaded from a bare name is kept; only when none
	/// exists does StandardEncoding apply.
	/// </summary>
	private void EnsureGlyphNames()
	{
		if (this.differencesApplied)
		{
			return;
		}
		if (this.BaseEncoding != null)
		{
			this.glyphNames = c_iw.c_51c52d7f(this.BaseEncoding.get_Value()).c_727903b3();
		}
		if (this.glyphNames == null)
		{
			this.glyphNames = c_iw.StandardEncoding.c_727903b3();
		}
		this.ApplyDifferences();
	}

	private readonly c_hd<c_if> baseEncoding;

	private readonly c_he<c_ia> differences;

	private string[] glyphNames;

	private c_iw namedEncoding;

	private bool differencesApplied;
}
