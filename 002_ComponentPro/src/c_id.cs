using System.Collections.Generic;

/// <summary>
/// A PDF dictionary. Values are kept as read; the typed getters resolve references and convert.
/// </summary>
internal class c_id : c_fa
{
	private readonly Dictionary<string, object> items;

	public c_id(c_ip contentManager) : base(contentManager)
	{
		items = new Dictionary<string, object>();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int get_Count()
	{
		return items.Count;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public object get_Item(string key)
	{
		object value;
		items.TryGetValue(key, out value);
		return value;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void set_Item(string key, object value)
	{
		items[key] = value;
	}

	public bool c_5af5f161(string key)
	{
		return items.ContainsKey(key);
	}

	public bool Remove(string key)
	{
		return items.Remove(key);
	}

	public IEnumerator<KeyValuePair<string, object>> c_b44b7b6a()
	{
		return items.GetEnumerator();
	}

	/// <summary>The value as an integer (resolving a reference); false when missing or not a number.</summary>
	public bool c_1f5be4ff(string key, out int value)
	{
		value = 0;
		return c_hb.c_50fab639(Resolve(get_Item(key)), out value);
	}

	/// <summary>The value as a real number (resolving a reference); false when missing or not a number.</summary>
	public bool c_ed085ef9(string key, out double value)
	{
		value = 0;
		return c_hb.c_99a0cef3(Resolve(get_Item(key)), out value);
	}

	public T c_d94be03d<T>(string key) where T : c_fa
	{
		return c_d94be03d<T>(key, null);
	}

	public T c_d94be03d<T>(string key, c_fc converter) where T : c_fa
	{
		object value = get_Item(key);
		if (value == null)
		{
			return null;
		}
		return c_fc.c_0d1f6a2e<T>(get_ContentManager(), value, converter);
	}

	/// <summary>Fills the dictionary from a list of name, value pairs (a CMap operand list).</summary>
	public void c_19c1ef09(object[] values)
	{
		for (int i = 0; values != null && i + 1 < values.Length; i += 2)
		{
			c_if key = values[i] as c_if;
			if (key != null)
			{
				items[key.get_Value()] = values[i + 1];
			}
		}
		set_IsLoaded(true);
	}

	public override void c_19c1ef09(c_sj obj)
	{
		c_id source = obj.get_Value() as c_id;
		if (source != null && source != this)
		{
			foreach (KeyValuePair<string, object> item in source.items)
			{
				items[item.Key] = item.Value;
			}
		}
		base.c_19c1ef09(obj);
	}

	private object Resolve(object item)
	{
		c_hz reference = item as c_hz;
		if (reference != null && get_ContentManager() != null)
		{
			c_sj entry = get_ContentManager().c_d5123d2b(reference);
			return entry == null ? null : entry.get_Value();
		}
		return item;
	}
}
