/*
 * Base tokenizer over a stream that keeps two lookahead bytes, current and next. aom tracks how
 * far the stream has been read, and bufferedCount subtracts the lookahead so that Position is the
 * offset of current. c_a4c3c241 advances one byte and turns CR LF, or a lone CR, into LF.
 * Subclasses classify tokens in c_cc99fcb5, and the helpers leave text in Result or bytes in
 * BytesToken.
 */
using System;
using System.IO;
using System.Text;

internal abstract class c_su : c_ck
{
	private int bufferedCount;

	private string result;

	private byte[] bytesToken;

	private byte current;

	private byte next;

	/// <summary>
	/// Stream offset reached after the lookahead reads, raised by each byte actually read.
	/// </summary>
	protected long aom;

	/// <summary>
	/// Stream length, taken once in the constructor.
	/// </summary>
	protected long aon;

	/// <summary>
	/// Set once ReadByte returns -1.
	/// </summary>
	protected bool aoo;

	private Stream stream;

	private c_ee tokenType;

	public Stream Stream
	{
		get
		{
			return this.stream;
		}
		private set
		{
			this.stream = value;
		}
	}

	public c_ee TokenType
	{
		get
		{
			return this.tokenType;
		}
		protected set
		{
			this.tokenType = value;
		}
	}

	public long Position
	{
		get
		{
			// For example, after a reset at offset 0 both lookahead reads give aom 2, so Position
			// is 0, the offset of current.
			return this.aom - (long)this.bufferedCount;
		}
	}

	public bool EndOfFile
	{
		get
		{
			return this.aom - (long)this.bufferedCount >= this.aon;
		}
	}

	public string Result
	{
		get
		{
			return this.result;
		}
	}

	public byte[] BytesToken
	{
		get
		{
			return this.bytesToken;
		}
	}

	public c_su(Stream s)
	{
		this.Stream = s;
		this.aon = s.Length;
		this.c_c7097385();
	}

	public byte c_19bbef13()
	{
		byte value = this.current;
		this.c_a4c3c241();
		return value;
	}

	public byte c_8ae6c181(int index = 0)
	{
		switch (index)
		{
		case 0:
			return this.current;
		case 1:
			return this.next;
		default:
			throw new NotSupportedException();
		}
	}

	public string c_2b0aa7e1()
	{
		StringBuilder stringBuilder = new StringBuilder();
		// Stops at LF, which also stands for any CR after normalising, or at the end of the
		// stream, then consumes the LF itself.
		while (this.c_8ae6c181(0) != 10 && this.Position < this.aon)
		{
			stringBuilder.Append((char)this.c_19bbef13());
		}
		this.c_19bbef13();
		return stringBuilder.ToString();
	}

	public c_ee c_cdba1c7a()
	{
		// Returns c_ee.d without setting TokenType; the subclasses set it themselves.
		this.c_d34c0601(c_ej.c_cdba1c7a(this));
		return c_ee.d;
	}

	public c_ee c_cb07b4cc()
	{
		string text = c_ej.c_cb07b4cc(this);
		// A dot makes the token c_ee.c, so "3.5" gives c_ee.c and "12" gives c_ee.b.
		bool isReal = text.IndexOf('.') != -1;
		this.c_d34c0601(text.ToString());
		c_ee numberType = isReal ? c_ee.c : c_ee.b;
		this.TokenType = numberType;
		return numberType;
	}

	public abstract c_ee c_cc99fcb5();

	public c_ee c_6f584969()
	{
		this.bytesToken = c_ej.c_6f584969(this);
		this.TokenType = c_ee.i;
		return c_ee.i;
	}

	public c_ee c_d5b3eec4()
	{
		this.bytesToken = c_ej.c_d5b3eec4(this);
		this.TokenType = c_ee.i;
		return c_ee.i;
	}

	public long c_8ae6c17e(long offset, SeekOrigin origin)
	{
		if (origin == SeekOrigin.Current)
		{
			// A backward seek past the start is clamped to offset 0, and a forward seek past aon
			// is clamped to the end of the stream.
			if (offset < 0L && Math.Abs(offset) > this.Stream.Position)
			{
				offset = 0L;
				origin = SeekOrigin.Begin;
			}
			else if (offset > 0L && this.aom + offset > this.aon)
			{
				offset = 0L;
				origin = SeekOrigin.End;
			}
		}
		long position = this.Stream.Seek(offset, origin);
		this.aom = this.Stream.Position;
		// Both lookahead bytes are reloaded from the new position.
		this.c_c7097385();
		return position;
	}

	public int c_a4c3c241()
	{
		this.current = this.next;
		// Once the stream is exhausted, shrinking bufferedCount keeps Position advancing. From aom
		// == aon, one call gives Position aon - 1 and the next gives aon, which makes EndOfFile
		// true.
		if (this.aom == this.aon)
		{
			this.bufferedCount--;
		}
		int value = this.Stream.ReadByte();
		if (value != -1)
		{
			this.aom += 1L;
		}
		else
		{
			this.aoo = true;
		}
		// At the end of the stream, -1 cast to byte leaves 255 in next.
		this.next = (byte)value;
		if (this.current == 13)
		{
			if (this.next == 10)
			{
				// For CR LF the recursive call drops the CR, so current becomes the LF.
				this.c_a4c3c241();
			}
			else
			{
				// A lone CR is reported as LF.
				this.current = 10;
			}
		}
		return (int)this.current;
	}

	public void c_d34c0601(string value)
	{
		this.result = value;
	}

	public void c_30a262f6()
	{
		c_ej.c_30a262f6(this);
	}

	public void c_980869d9()
	{
		c_ej.c_980869d9(this);
	}

	public void c_53f6845()
	{
		c_ej.c_53f6845(this);
	}

	public byte[] c_752c3844(long offset, c_ii input)
	{
		// Reads all of input from its start, then moves this tokenizer to offset plus the input's
		// length.
		input.Seek(0L, SeekOrigin.Begin);
		byte[] data = c_eu.c_119d55c6(input);
		this.c_8ae6c17e(offset + input.Length, SeekOrigin.Begin);
		return data;
	}

	protected void c_c7097385()
	{
		// Resets the count to 2 before filling current and next, which keeps Position equal to the
		// offset of current.
		this.bufferedCount = 2;
		this.c_a4c3c241();
		this.c_a4c3c241();
	}
}
