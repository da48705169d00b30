using System;

/// <summary>
/// Converts a value read from the file (reference, dictionary, array, name, string, stream or
/// number) into a typed object. The base turns dictionaries and streams into an object of the
/// requested type and passes other values through when they already are of that type.
/// </summary>
internal abstract class c_fc
{
	/// <summary>Whether the converter resolves indirect references itself.</summary>
	[System.Runtime.CompilerServices.SpecialName]
	public virtual bool get_HandlesIndirectReference()
	{
		return false;
	}

	public virtual object c_5fdff4b6(Type type, c_ip manager, object value)
	{
		if (value == null)
		{
			return null;
		}
		if (value is c_hz)
		{
			return c_bbc02b88(type, manager, (c_hz)value);
		}
		if (value is c_ic)
		{
			return c_7af434ba(type, manager, (c_ic)value);
		}
		if (value is c_id)
		{
			return c_8b38aca0(type, manager, (c_id)value);
		}
		if (value is c_ia)
		{
			return c_f59ab738(type, manager, (c_ia)value);
		}
		if (value is c_if)
		{
			return c_ab7efa77(type, manager, (c_if)value);
		}
		if (value is c_ih)
		{
			return c_91ab9007(type, manager, (c_ih)value);
		}
		return type.IsInstanceOfType(value) ? value : null;
	}

	protected virtual object c_bbc02b88(Type type, c_ip manager, c_hz reference)
	{
		c_sj entry = manager.c_d5123d2b(reference);
		return entry == null ? null : c_5fdff4b6(type, manager, entry.get_Value());
	}

	protected virtual object c_7af434ba(Type type, c_ip manager, c_ic value)
	{
		if (type.IsInstanceOfType(value))
		{
			return value;
		}
		c_fa result = Create(type, manager);
		if (result is c_rq)
		{
			((c_rq)result).c_19c1ef09(value);
		}
		else if (result != null)
		{
			result.c_19c1ef09(value.get_Dictionary());
		}
		return result;
	}

	protected virtual object c_8b38aca0(Type type, c_ip manager, c_id value)
	{
		if (type.IsInstanceOfType(value))
		{
			return value;
		}
		c_fa result = Create(type, manager);
		if (result != null)
		{
			result.c_19c1ef09(value);
		}
		return result;
	}

	protected virtual object c_f59ab738(Type type, c_ip manager, c_ia value)
	{
		return type.IsInstanceOfType(value) ? value : null;
	}

	protected virtual object c_ab7efa77(Type type, c_ip manager, c_if value)
	{
		return type.IsInstanceOfType(value) ? value : null;
	}

	protected virtual object c_91ab9007(Type type, c_ip manager, c_ih value)
	{
		return type.IsInstanceOfType(value) ? value : null;
	}

	private static c_fa Create(Type type, c_ip manager)
	{
		if (type.IsAbstract || !typeof(c_fa).IsAssignableFrom(type))
		{
			return null;
		}
		return (c_fa)c_fn.c_a6c9785e(type, manager);
	}

	/// <summary>
	/// Gives a value as T: references go to the converter when it resolves them, else to the
	/// shared reference converter (one object per reference) and are loaded; other values go to
	/// the converter, or are taken as they are, or are loaded into a new T from their dictionary.
	/// </summary>
	public static T c_0d1f6a2e<T>(c_ip manager, object value, c_fc converter) where T : c_fa
	{
		c_hz reference = value as c_hz;
		if (reference != null && (converter == null || !converter.get_HandlesIndirectReference()))
		{
			T target = c_hk.get_IndirectReferenceToPdfObjectConverter().c_5fdff4b6<T>(manager, reference);
			manager.c_82f183b(target);
			return target;
		}
		if (converter != null)
		{
			return converter.c_5fdff4b6(typeof(T), manager, value) as T;
		}
		if (value == null || value is T)
		{
			return value as T;
		}
		return c_hk.get_PdfDictionaryToPdfObjectConverter().c_5fdff4b6(typeof(T), manager, value) as T;
	}
}
