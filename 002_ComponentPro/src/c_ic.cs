using System.Collections.Generic;
using ComponentPro.Documents.Filters;

/// <summary>
/// A PDF stream: its dictionary and its data. Data is decoded through the filters the
/// dictionary names, in order; image codecs (DCTDecode, JPXDecode, CCITTFaxDecode, JBIG2Decode)
/// are left to the image code, so their encoded bytes are what Data gives.
/// </summary>
internal class c_ic : c_fa
{
	private c_id dictionary;

	private byte[] rawData;

	private byte[] data;

	public c_ic(c_ip contentManager) : base(contentManager)
	{
	}

	public c_ic(c_ip contentManager, c_id dictionary, byte[] rawData) : base(contentManager)
	{
		this.dictionary = dictionary;
		this.rawData = rawData;
		set_IsLoaded(true);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public c_id get_Dictionary()
	{
		return dictionary;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public byte[] get_RawData()
	{
		return rawData;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public byte[] get_Data()
	{
		if (data == null && rawData != null)
		{
			data = Decode();
		}
		return data;
	}

	/// <summary>The names of the filters that remain on Data (image codecs).</summary>
	public IList<string> c_5b2e2f35()
	{
		List<string> remaining = new List<string>();
		List<string> names = GetFilterNames();
		for (int i = 0; i < names.Count; i++)
		{
			if (CreateFilter(names[i]) == null)
			{
				remaining.Add(names[i]);
			}
		}
		return remaining;
	}

	public override void c_19c1ef09(c_sj obj)
	{
		c_ic source = obj.get_Value() as c_ic;
		if (source != null && source != this)
		{
			dictionary = source.dictionary;
			rawData = source.rawData;
			data = source.data;
		}
		base.c_19c1ef09(obj);
		set_IsLoaded(true);
	}

	private List<string> GetFilterNames()
	{
		List<string> names = new List<string>();
		object filter = dictionary == null ? null : dictionary.get_Item("Filter");
		c_if single = filter as c_if;
		if (single == null && filter is c_hz)
		{
			single = dictionary.c_d94be03d<c_if>("Filter");
			if (single == null)
			{
				filter = dictionary.c_d94be03d<c_ia>("Filter");
			}
		}
		if (single != null)
		{
			names.Add(single.get_Value());
		}
		else if (filter is c_ia)
		{
			foreach (object item in (c_ia)filter)
			{
				if (item is c_if)
				{
					names.Add(((c_if)item).get_Value());
				}
			}
		}
		return names;
	}

	private DecodeParameters GetDecodeParameters(int index)
	{
		object parameters = dictionary.get_Item("DecodeParms");
		c_ia array = parameters as c_ia;
		if (array != null)
		{
			parameters = index < array.get_Count() ? array[index] : null;
		}
		c_id source = parameters as c_id;
		if (parameters is c_hz)
		{
			source = dictionary.c_d94be03d<c_id>("DecodeParms");
		}
		if (source == null)
		{
			return null;
		}
		DecodeParameters result = new DecodeParameters();
		using (IEnumerator<KeyValuePair<string, object>> entries = source.c_b44b7b6a())
		{
			while (entries.MoveNext())
			{
				int number;
				if (c_hb.c_50fab639(entries.Current.Value, out number))
				{
					result[entries.Current.Key] = number;
				}
			}
		}
		return result;
	}

	private static IPdfFilter CreateFilter(string name)
	{
		switch (name)
		{
			case PdfFilterNames.FlateDecode:
			case "Fl":
				return new FlateDecodeFilter();
			case PdfFilterNames.ASCII85Decode:
			case "A85":
				return new c_sm();
			case PdfFilterNames.ASCIIHexDecode:
			case "AHx":
				return new c_sn();
			default:
				return null;
		}
	}

	private byte[] Decode()
	{
		byte[] result = rawData;
		List<string> names = GetFilterNames();
		PdfObject owner = new PdfObject();
		owner.set_Dictionary(dictionary);
		for (int i = 0; i < names.Count; i++)
		{
			IPdfFilter filter = CreateFilter(names[i]);
			if (filter == null)
			{
				break;
			}
			result = filter.Decode(owner, result, GetDecodeParameters(i));
		}
		return result;
	}
}
