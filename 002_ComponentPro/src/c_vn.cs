/// <summary>
/// Keeps a loaded stream's bytes as two-byte entries. c_938a4f6b reads the entry at offset 2*cid,
/// returns cid itself when no data exists, and returns 0 when out of range, so CID 3 needs 8 bytes.
/// </summary>
internal class c_vn : c_rq
{
	public c_vn (c_ip context) : base (context)
	{}

	#region Properties

	public byte[] get_Data ()
	{
		return data;
	}

	private void set_Data (byte[] value)
	{
		data = value;
	}

	#endregion

	public override void c_19c1ef09 (c_ic stream)
	{
		base.c_19c1ef09 (stream);
		set_Data (stream.get_Data ());
	}

	public ushort c_938a4f6b (int cid)
	{
		byte[] map = get_Data ();
		if (map == null)
			return (ushort) cid;

		if (cid < 0 || 2L * cid + 2 > map.Length)
			return 0;

		return (ushort) c_gy.c_3d0c52d7 (map, 2 * cid, 2);
	}

	private byte[] data;
}
