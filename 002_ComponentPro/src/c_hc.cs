/// <summary>
/// A registered property of a typed object (c_fa): its descriptor and the setter used when the
/// object's dictionary is loaded.
/// </summary>
internal interface c_hc
{
	c_hh Descriptor { get; }

	bool c_68a4bc57(object value);
}
