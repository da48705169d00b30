/// <summary>
/// Kinds of token the PDF tokenizers (c_su and its subclasses) return.
/// </summary>
internal enum c_ee
{
	/// <summary>A keyword or content operator (obj, R, stream, Tj, ...).</summary>
	a,
	/// <summary>An integer number.</summary>
	b,
	/// <summary>A real number.</summary>
	c,
	/// <summary>A name (/Name).</summary>
	d,
	/// <summary>Array start [.</summary>
	e,
	/// <summary>Array end ].</summary>
	f,
	/// <summary>Any other single character.</summary>
	g,
	/// <summary>A comment.</summary>
	h,
	/// <summary>A string, literal or hexadecimal (bytes in BytesToken).</summary>
	i,
	/// <summary>true or false.</summary>
	j,
	/// <summary>Dictionary start &lt;&lt;.</summary>
	k,
	/// <summary>null.</summary>
	l,
	/// <summary>End of the data.</summary>
	m,
	/// <summary>Dictionary end &gt;&gt;.</summary>
	n
}
