/*
 * Tokenizes an in-memory byte array by dispatching on the current byte: delimiters, strings,
 * names, numbers and keywords. A keyword is c_ee.j for true or false, c_ee.l for null, c_ee.a when
 * c_gr.c_fdbae5db accepts it, and c_ee.g otherwise.
 */
using System.IO;

internal class c_wr : c_su
{
	public c_wr(byte[] data) : base(new MemoryStream(data))
	{
	}

	public override c_ee c_cc99fcb5()
	{
		this.c_30a262f6();
		// The end of the data gives c_ee.m before the current byte is examined.
		if (this.EndOfFile)
		{
			this.TokenType = c_ee.m;
			return c_ee.m;
		}
		switch ((char)this.c_8ae6c181(0))
		{
		case '(':
			return this.c_d5b3eec4();
		case '/':
		{
			c_ee nameToken = this.c_cdba1c7a();
			this.TokenType = nameToken;
			return nameToken;
		}
		case '[':
			this.c_19bbef13();
			this.TokenType = c_ee.e;
			return c_ee.e;
		case ']':
			this.c_19bbef13();
			this.TokenType = c_ee.f;
			return c_ee.f;
		case '<':
			// "<<" consumes both bytes and gives c_ee.k; a single '<' is handed to c_6f584969.
			if (this.c_8ae6c181(1) != 60)
			{
				return this.c_6f584969();
			}
			this.c_19bbef13();
			this.c_19bbef13();
			this.TokenType = c_ee.k;
			return c_ee.k;
		case '>':
			// A single '>' falls through to the number and keyword checks below.
			if (this.c_8ae6c181(1) != 62)
			{
				break;
			}
			this.c_19bbef13();
			this.c_19bbef13();
			this.TokenType = c_ee.n;
			return c_ee.n;
		}
		if (c_dv.c_94d966a2(this))
		{
			return this.c_cb07b4cc();
		}
		// A byte that c_dv.c_686d04 rejects is consumed on its own as c_ee.g.
		if (!c_dv.c_686d04(this.c_8ae6c181(0)))
		{
			this.c_19bbef13();
			this.TokenType = c_ee.g;
			return c_ee.g;
		}
		return this.ReadKeyword();
	}

	private c_ee ReadKeyword()
	{
		string text = c_ej.c_8e90b910(this);
		this.c_d34c0601(text);
		// true, false and null are checked before c_gr, so they never become c_ee.a.
		if (text == "true" || text == "false")
		{
			this.TokenType = c_ee.j;
			return c_ee.j;
		}
		if (text == "null")
		{
			this.TokenType = c_ee.l;
			return c_ee.l;
		}
		if (c_gr.c_fdbae5db(text))
		{
			this.TokenType = c_ee.a;
			return c_ee.a;
		}
		this.TokenType = c_ee.g;
		return c_ee.g;
	}
}
