/*
 * Tokenizes a file stream directly. c_160fc2b3 finds the last "startxref" in the file's tail and
 * seeks there. c_83a9150a reads raw bytes starting at the current lookahead byte and then refills
 * the lookahead. Keywords are classified by c_dw.
 */
using System;
using System.IO;
using System.Text;

internal class c_wt : c_su
{
	/// <summary>
	/// Size in bytes of the tail that is searched for the marker.
	/// </summary>
	public static readonly int a = 1024;

	public c_wt(Stream s) : base(s)
	{
	}

	private c_ee ReadKeyword()
	{
		string text = c_ej.c_8e90b910(this);
		this.c_d34c0601(text);
		c_ee keywordType = c_dw.c_d34c03b5(text);
		this.TokenType = keywordType;
		return keywordType;
	}

	public bool c_160fc2b3()
	{
		StringBuilder window = new StringBuilder();
		StringBuilder marker = new StringBuilder("startxref");
		// A file shorter than the window is searched in full.
		long length = Math.Min((long)c_wt.a, this.aon);
		this.Stream.Seek(-length, SeekOrigin.End);
		this.aom = this.aon - length;
		long markerPosition = -1L;
		byte[] buffer = new byte[c_wt.a];
		int read = this.Stream.Read(buffer, 0, c_wt.a);
		this.aom += (long)read;
		for (int i = 0; i < read; i++)
		{
			window.Append((char)buffer[i]);
			// The window slides to keep only the last nine characters, the marker's length.
			if (marker.Length < window.Length)
			{
				window.Remove(0, 1);
			}
			if (window.Equals(marker))
			{
				// aom is the offset just past the bytes read, read - i - 1 bytes follow position
				// i, and the window length takes the result back to the marker's first byte. For a
				// 2000-byte file read from 976 with a match ending at i = 1000: 2000 - 23 - 9 =
				// 1968. A later match overwrites an earlier one.
				markerPosition = this.aom - (long)(read - i - 1) - (long)window.Length;
			}
		}
		if (markerPosition == -1L)
		{
			return false;
		}
		this.c_8ae6c17e(markerPosition, SeekOrigin.Begin);
		this.aom = markerPosition;
		return true;
	}

	public byte[] c_83a9150a(int count)
	{
		// aom - 2 is the offset of current. With aon 100 and aom 50, 52 bytes are available, so a
		// request for 60 is cut to 52.
		long available = this.aon - (this.aom - 2L);
		if ((long)count > available)
		{
			count = (int)Math.Max(0L, available);
		}
		byte[] array = new byte[count];
		// Steps back over the two lookahead bytes so that the read starts at current, then
		// c_c7097385 reloads the lookahead after the block.
		this.Stream.Seek(-2L, SeekOrigin.Current);
		this.aom -= 2L;
		this.Stream.Read(array, 0, count);
		this.aom += (long)count;
		this.c_c7097385();
		return array;
	}

	public override c_ee c_cc99fcb5()
	{
		this.c_30a262f6();
		// Unlike the array tokenizers, there is no end-of-file check before the dispatch.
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
			if (this.c_8ae6c181(1) != 60)
			{
				return this.c_6f584969();
			}
			this.c_19bbef13();
			this.c_19bbef13();
			this.TokenType = c_ee.k;
			return c_ee.k;
		case '>':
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
		// Keyword bytes go to the c_dw classification; any other byte is consumed on its own as
		// c_ee.g.
		if (c_dv.c_686d04(this.c_8ae6c181(0)))
		{
			return this.ReadKeyword();
		}
		this.c_19bbef13();
		this.TokenType = c_ee.g;
		return c_ee.g;
	}
}
