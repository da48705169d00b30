/// <summary>
/// A PDF string (literal or hexadecimal): its bytes. ToString gives the text, UTF-16 when it starts with the byte-order mark, else one character per byte.
/// </summary>
internal class c_ih : c_fa
{
	private byte[] value;

	public c_ih(c_ip contentManager) : base(contentManager)
	{
	}

	public c_ih(c_ip contentManager, byte[] value) : base(contentManager)
	{
		this.value = value;
		set_IsLoaded(true);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public byte[] get_Value()
	{
		return value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void set_Value(byte[] value)
	{
		this.value = value;
	}

	public override void c_19c1ef09(c_sj obj)
	{
		c_ih source = obj.get_Value() as c_ih;
		if (source != null)
		{
			value = source.value;
		}
		base.c_19c1ef09(obj);
		set_IsLoaded(true);
	}

	/// <summary>The bytes read as UTF-16BE text (ToUnicode CMap values).</summary>
	public string c_5c670f95()
	{
		return value == null ? string.Empty : System.Text.Encoding.BigEndianUnicode.GetString(value, 0, value.Length & ~1);
	}

	/// <summary>Adds one to the last byte (the next value of a bfrange).</summary>
	public void c_4c070c15()
	{
		if (value != null && value.Length > 0)
		{
			value = (byte[])value.Clone();
			value[value.Length - 1]++;
		}
	}

	public override string ToString()
	{
		return c_ih.c_4ac5b0d3(value);
	}

	public static string c_4ac5b0d3(byte[] bytes)
	{
		if (bytes == null)
		{
			return string.Empty;
		}
		if (bytes.Length >= 2 && bytes[0] == 0xFE && bytes[1] == 0xFF)
		{
			return System.Text.Encoding.BigEndianUnicode.GetString(bytes, 2, bytes.Length - 2);
		}
		return c_ej.c_c451aec8(bytes);
	}
}
