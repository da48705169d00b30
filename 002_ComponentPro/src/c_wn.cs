using System.Collections.Generic;

/// <summary>
/// An object stream (/Type /ObjStm): N objects whose numbers and offsets stand in a header of
/// N pairs, the objects themselves from /First on.
/// </summary>
internal class c_wn : c_rq
{
	private readonly List<KeyValuePair<int, int>> header = new List<KeyValuePair<int, int>>();

	private byte[] data;

	private int first;

	public c_wn(c_ip manager) : base(manager)
	{
	}

	public override void c_19c1ef09(c_ic stream)
	{
		base.c_19c1ef09(stream);
		data = stream.get_Data();
		int count;
		stream.get_Dictionary().c_1f5be4ff("N", out count);
		stream.get_Dictionary().c_1f5be4ff("First", out first);
		c_wt reader = new c_wt(new System.IO.MemoryStream(data));
		for (int i = 0; i < count; i++)
		{
			int number, offset;
			if (!c_hb.c_50fab639(c_st.ReadObject(reader, get_ContentManager()), out number) || !c_hb.c_50fab639(c_st.ReadObject(reader, get_ContentManager()), out offset))
			{
				break;
			}
			header.Add(new KeyValuePair<int, int>(number, offset));
		}
	}

	/// <summary>The object at the index within the stream.</summary>
	public c_sj c_1ac20248(long index)
	{
		if (data == null || index < 0 || index >= header.Count)
		{
			return null;
		}
		c_wt reader = new c_wt(new System.IO.MemoryStream(data));
		reader.c_8ae6c17e(first + header[(int)index].Value, System.IO.SeekOrigin.Begin);
		c_sj entry = new c_sj();
		entry.set_ObjectNumber(header[(int)index].Key);
		entry.set_Value(c_st.ReadObject(reader, get_ContentManager()));
		return entry;
	}
}
