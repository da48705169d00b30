using System.Collections.Generic;
using System.IO;

/// <summary>
/// A reader of a font program's bytes: the place in them, saved and restored around a look
/// elsewhere (c_ca2c603 / c_56f4e565), single bytes and runs of bytes.
/// </summary>
internal class c_q
{
	private readonly byte[] data;

	private readonly Stack<long> saved = new Stack<long>();

	private long position;

	public c_q(byte[] data)
	{
		this.data = data ?? new byte[0];
	}

	public virtual long Position
	{
		get { return position; }
	}

	public bool EndOfFile
	{
		get { return position >= data.Length; }
	}

	public virtual void c_ca2c603()
	{
		saved.Push(position);
	}

	public virtual void c_56f4e565()
	{
		position = saved.Pop();
	}

	public virtual void c_8ae6c17e(long offset, SeekOrigin origin)
	{
		position = origin == SeekOrigin.Begin ? offset : origin == SeekOrigin.Current ? position + offset : data.Length + offset;
	}

	/// <summary>The byte at the place, and on; past the end the data is damaged.</summary>
	public virtual byte c_19bbef13()
	{
		if (position < 0 || position >= data.Length)
		{
			throw new InvalidDataException("Read past the end of the font data.");
		}
		return data[position++];
	}

	public virtual byte c_8ae6c181(int offset = 0)
	{
		long at = position + offset;
		return at >= 0 && at < data.Length ? data[at] : (byte)0;
	}

	/// <summary>Reads count bytes into the buffer.</summary>
	public void c_19bbef13(byte[] buffer, int count)
	{
		for (int i = 0; i < count; i++)
		{
			buffer[i] = c_19bbef13();
		}
	}

	/// <summary>Reads count bytes of a big-endian number into the buffer lowest byte first (for BitConverter).</summary>
	public void c_d255ade7(byte[] buffer, int count)
	{
		for (int i = count - 1; i >= 0; i--)
		{
			buffer[i] = c_19bbef13();
		}
	}
}
