using System.Collections;
using System.Collections.Generic;
using ComponentPro.Drawing;

/// <summary>
/// A PDF array. Items are kept as read (numbers, names, strings, references, arrays,
/// dictionaries); the typed getters resolve references and convert.
/// </summary>
internal class c_ia : c_fa, IEnumerable<object>
{
	private readonly List<object> items;

	public c_ia(c_ip contentManager) : base(contentManager)
	{
		items = new List<object>();
	}

	public c_ia(c_ip contentManager, params double[] values) : this(contentManager)
	{
		foreach (double value in values)
		{
			items.Add(new c_ig(contentManager, value));
		}
	}

	public object this[int index]
	{
		get { return items[index]; }
	}

	[System.Runtime.CompilerServices.SpecialName]
	public int get_Count()
	{
		return items.Count;
	}

	public void Add(object item)
	{
		items.Add(item);
	}

	/// <summary>The item as an integer; false when it is missing or not a number.</summary>
	public bool c_1f5be4ff(int index, out int value)
	{
		value = 0;
		return index >= 0 && index < items.Count && c_hb.c_50fab639(Resolve(items[index]), out value);
	}

	/// <summary>The item as a real number; false when it is missing or not a number.</summary>
	public bool c_ed085ef9(int index, out double value)
	{
		value = 0;
		return index >= 0 && index < items.Count && c_hb.c_99a0cef3(Resolve(items[index]), out value);
	}

	public T c_d94be03d<T>(int index) where T : c_fa
	{
		return c_d94be03d<T>(index, null);
	}

	public T c_d94be03d<T>(int index, c_fc converter) where T : c_fa
	{
		if (index < 0 || index >= items.Count)
		{
			return null;
		}
		return c_fc.c_0d1f6a2e<T>(get_ContentManager(), items[index], converter);
	}

	/// <summary>The items as numbers (dash arrays); items that are not numbers give 0.</summary>
	public double[] c_7af62614()
	{
		double[] result = new double[items.Count];
		for (int i = 0; i < result.Length; i++)
		{
			c_ed085ef9(i, out result[i]);
		}
		return result;
	}

	/// <summary>The six numbers [a b c d e f] as a matrix.</summary>
	public c_b c_eae4930a()
	{
		double[] m = c_7af62614();
		return m.Length < 6 ? c_b.Identity : new c_b(m[0], m[1], m[2], m[3], m[4], m[5]);
	}

	/// <summary>Fills the array with the values read (a CMap operand list).</summary>
	public void c_19c1ef09(object[] values)
	{
		items.Clear();
		if (values != null)
		{
			items.AddRange(values);
		}
		set_IsLoaded(true);
	}

	/// <summary>The four numbers of a rectangle array [x1 y1 x2 y2], normalised.</summary>
	public Rect c_6a8144d3()
	{
		double x1, y1, x2, y2;
		c_ed085ef9(0, out x1);
		c_ed085ef9(1, out y1);
		c_ed085ef9(2, out x2);
		c_ed085ef9(3, out y2);
		return new Rect(new Point(System.Math.Min(x1, x2), System.Math.Min(y1, y2)), new Point(System.Math.Max(x1, x2), System.Math.Max(y1, y2)));
	}

	public override void c_19c1ef09(c_sj obj)
	{
		c_ia source = obj.get_Value() as c_ia;
		if (source != null && source != this)
		{
			items.Clear();
			items.AddRange(source.items);
		}
		base.c_19c1ef09(obj);
		set_IsLoaded(true);
	}

	public IEnumerator<object> GetEnumerator()
	{
		return items.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return items.GetEnumerator();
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
