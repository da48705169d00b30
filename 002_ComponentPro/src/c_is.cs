/// <summary>
/// Reads bytes from an array in order: c_858535f1 returns one byte, c_19bbef13 fills a buffer, and
/// Remaining counts the unread bytes.
/// </summary>
internal class c_is
{
	private byte[] data;

	private int position;

	public int Remaining
	{
		get
		{
			return this.data.Length - this.position;
		}
	}

	public c_is(byte[] data)
	{
		this.data = data;
		this.position = 0;
	}

	public byte c_858535f1()
	{
		byte result = this.data[this.position];
		this.position++;
		return result;
	}

	public void c_19bbef13(byte[] buffer)
	{
		for (int i = 0; i < buffer.Length; i++)
		{
			buffer[i] = this.c_858535f1();
		}
	}
}
