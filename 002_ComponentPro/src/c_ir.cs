/// <summary>
/// Reads unsigned samples of a fixed bit width from a byte array, most significant bits first.
/// Widths 8 and 16 read whole bytes, with 16 big-endian. Other widths shift within the current
/// byte: with width 4, byte 0xAB yields 0xA, then 0xB. c_19bbef13 returns -1 at the end, and
/// c_b1b85ea moves on to the next byte boundary.
/// </summary>
internal class c_ir
{
	private readonly byte[] data;

	private readonly int bitsPerComponent;

	private readonly int mask;

	private int position;

	private int bitOffset;

	public c_ir(byte[] data, int bitsPerComponent)
	{
		this.data = data;
		this.bitsPerComponent = bitsPerComponent;
		this.mask = (1 << this.bitsPerComponent) - 1;
	}

	public int c_19bbef13()
	{
		if (this.position >= this.data.Length)
		{
			return -1;
		}
		int value;
		switch (this.bitsPerComponent)
		{
		case 8:
			return this.data[this.position++];
		case 16:
			value = (int)this.data[this.position++];
			value <<= 8;
			value |= (int)this.data[this.position++];
			return value;
		}
		value = ((int)this.data[this.position] >> (8 - this.bitOffset - this.bitsPerComponent)) & this.mask;
		this.bitOffset += this.bitsPerComponent;
		if (this.bitOffset == 8)
		{
			this.position++;
			this.bitOffset = 0;
		}
		return value;
	}

	public bool c_b1b85ea()
	{
		if (this.position >= this.data.Length)
		{
			return false;
		}
		if (this.bitOffset != 0)
		{
			this.position++;
			this.bitOffset = 0;
		}
		return true;
	}
}
