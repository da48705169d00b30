/// <summary>
/// Typed property holders over a content manager: c_rv turns a raw value into T and c_hd stores the
/// converted value. c_8443dc66 tries in order an indirect reference resolved through c_hk, unless
/// the converter handles references itself, then the optional converter, then a plain cast, and
/// yields null when none fits.
/// </summary>
internal abstract class c_rv<T> : c_hc where T : c_fa
{
	private readonly c_ip contentManager;

	private readonly c_fc converter;

	private readonly c_hh descriptor;

	protected c_ip get_ContentManager()
	{
		return contentManager;
	}

	public c_hh Descriptor
	{
		get
		{
			return descriptor;
		}
	}

	public c_rv(c_ip contentManager, c_hh descriptor)
	{
		this.contentManager = contentManager;
		this.descriptor = descriptor;
	}

	public c_rv(c_ip contentManager, c_hh descriptor, c_fc converter)
		: this(contentManager, descriptor)
	{
		this.converter = converter;
	}

	protected T c_8443dc66(object value)
	{
		c_hz reference = value as c_hz;
		if (reference != null && (converter == null || !converter.get_HandlesIndirectReference()))
		{
			return (T)c_hk.get_IndirectReferenceToPdfObjectConverter().c_5fdff4b6<T>(contentManager, reference);
		}
		if (converter != null)
		{
			return (T)converter.c_5fdff4b6(typeof(T), contentManager, value);
		}
		T result = value as T;
		if (result != null)
		{
			return result;
		}
		return null;
	}

	public abstract T c_68a4ba03();

	public abstract bool c_68a4bc57(object p0);
}
internal class c_hd<T> : c_rv<T> where T : c_fa
{
	private T value;

	public c_hd(c_ip contentManager, c_hh descriptor)
		: base(contentManager, descriptor)
	{
	}

	public c_hd(c_ip contentManager, c_hh descriptor, c_fc converter)
		: base(contentManager, descriptor, converter)
	{
	}

	public c_hd(c_ip contentManager, c_hh descriptor, T value)
		: base(contentManager, descriptor)
	{
		this.value = value;
	}

	public c_hd(c_ip contentManager, c_hh descriptor, T value, c_fc converter)
		: base(contentManager, descriptor, converter)
	{
		this.value = value;
	}

	public override T c_68a4ba03()
	{
		return value;
	}

	/// <summary>
	/// Only a different reference triggers conversion; the converted value goes to the content
	/// manager's c_82f183b, and the result is always true.
	/// </summary>
	public override bool c_68a4bc57(object newValue)
	{
		if ((object)value != newValue)
		{
			value = c_8443dc66(newValue);
			get_ContentManager().c_82f183b(value);
		}
		return true;
	}
}
