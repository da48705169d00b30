/// <summary>
/// Lazy holder: c_68a4bc57 only stores the raw value and marks it dirty, and the next c_68a4ba03
/// converts it through c_8443dc66, hands the result to the content manager's c_82f183b and caches
/// it until another value is set.
/// </summary>
internal class c_he<T> : c_rv<T> where T : c_fa
{
	private object source;

	private T resolved;

	private bool dirty;

	public c_he(c_ip contentManager, c_hh descriptor)
		: base(contentManager, descriptor)
	{
	}

	public c_he(c_ip contentManager, c_hh descriptor, T value)
		: this(contentManager, descriptor)
	{
		source = value;
	}

	public c_he(c_ip contentManager, c_hh descriptor, c_fc converter)
		: base(contentManager, descriptor, converter)
	{
	}

	public c_he(c_ip contentManager, c_hh descriptor, T value, c_fc converter)
		: base(contentManager, descriptor, converter)
	{
		source = value;
	}

	private void EnsureResolved()
	{
		if (source != null && (dirty || resolved == null))
		{
			resolved = c_8443dc66(source);
			get_ContentManager().c_82f183b(resolved);
			dirty = false;
		}
	}

	public override T c_68a4ba03()
	{
		EnsureResolved();
		return resolved;
	}

	public override bool c_68a4bc57(object value)
	{
		if (source != value)
		{
			source = value;
			dirty = true;
		}
		return true;
	}
}
